/*
 * Works out whether an email alert should really send email. The result is true only when a user
 * is logged in, that user's email is confirmed and the alert's SendEmail flag is set. The base
 * Invalidate handles both the alert's Updated event and the service's ProfileUpdated event, so a
 * change in either one invalidates the value. Dispose removes both handlers.
 */
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Connection;
using Common.Domain.ValueSources;

namespace Mobile.Domain.EmailAlerts
{
    public class SendEmailValueSource : ValueSource<bool>, ISendEmailValueSource
    {
        private readonly ICIdEmailAlert _alert;
        private readonly ICIdLoggedInUserService _loggedInUserService;

        public SendEmailValueSource(ICIdEmailAlert alert, ICIdLoggedInUserService loggedInUserService)
        {
            _alert = alert;
            _loggedInUserService = loggedInUserService;

            _alert.Updated += Invalidate;
            _loggedInUserService.ProfileUpdated += Invalidate;
        }

        public void Dispose()
        {
            _alert.Updated -= Invalidate;
            _loggedInUserService.ProfileUpdated -= Invalidate;
        }

        protected override bool CalculateValue()
        {
            var loggedUser = _loggedInUserService.LoggedInUser;

            if (loggedUser is null)
                return false;
            
            return loggedUser.IsEmailConfirmed && _alert.SendEmail;
        }
    }
}
