/*
 * Adds the logged-in user's id to an analytic event under the "userId" key.
 */
namespace Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
    using Core.Container.Attributes;

    using Common.Domain.Connection;

    [Export(InstanceKind.Single, typeof(ILoggedInCidUserAnalyticEventPropertyProvider))]
    public class LoggedInCidUserAnalyticEventPropertyProvider : ILoggedInCidUserAnalyticEventPropertyProvider
    {
        private readonly ICIdLoggedInUserService _cIdLoggedInUserService;

        public LoggedInCidUserAnalyticEventPropertyProvider(ICIdLoggedInUserService cIdLoggedInUserService)
        {
            _cIdLoggedInUserService = cIdLoggedInUserService;
        }
        
        public void AddPropertiesTo(IInternalAnalyticEvent internalAnalyticEvent)
        {
            // When no user is logged in, the null-conditional yields null. That null still goes
            // through AddProperty rather than AddOptionalProperty, unlike in the environment
            // provider.
            internalAnalyticEvent.AddProperty(AnalyticsConstants.Properties.UserId, _cIdLoggedInUserService.LoggedInUser?.UserId);
        }
    }
}
