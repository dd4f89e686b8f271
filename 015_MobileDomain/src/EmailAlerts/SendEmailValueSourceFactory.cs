/*
 * A single shared factory that gives every created source the same logged-in user service, paired
 * with the alert passed to Create. Each source subscribes to events when it is built, so the
 * caller must Dispose it.
 */
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Connection;
using Core.Container.Attributes;

namespace Mobile.Domain.EmailAlerts
{
    [Export(InstanceKind.Single, typeof(ISendEmailValueSourceFactory))]
    public class SendEmailValueSourceFactory : ISendEmailValueSourceFactory
    {
        private readonly ICIdLoggedInUserService _loggedInUserService;

        public SendEmailValueSourceFactory(ICIdLoggedInUserService loggedInUserService)
        {
            _loggedInUserService = loggedInUserService;
        }

        public ISendEmailValueSource Create(ICIdEmailAlert alert) => new SendEmailValueSource(alert, _loggedInUserService);
    }

}
