/*
 * Adds the current trader account's environment, "demo" or "live", to an analytic event under the
 * "environment" key through AddOptionalProperty.
 */
namespace Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
    using Core.Container.Attributes;

    using Common.Domain.Account;
    using Common.Domain.Application;
    using Common.Infrastructure.Analytic.Events.Handlers.Extensions;

    [Export(InstanceKind.Single, typeof(ILoggedInTraderAccountEnvironmentAnalyticEventPropertyProvider))]
    public class LoggedInTraderAccountEnvironmentAnalyticEventPropertyProvider : ILoggedInTraderAccountEnvironmentAnalyticEventPropertyProvider
    {
        private readonly ICurrentFrontendCredentialsProvider _currentFrontendCredentialsProvider;

        public LoggedInTraderAccountEnvironmentAnalyticEventPropertyProvider(
            ICurrentFrontendCredentialsProvider currentFrontendCredentialsProvider)
        {
            _currentFrontendCredentialsProvider = currentFrontendCredentialsProvider;
        }

        public void AddPropertiesTo(IInternalAnalyticEvent internalAnalyticEvent)
        {
            // If CurrentUser is null, the whole null-conditional chain short-circuits and null is
            // passed without calling the extension. A null environment also maps to null, while an
            // undefined enum value makes the extension throw.
            internalAnalyticEvent
                .AddOptionalProperty(AnalyticsConstants.Properties.Environment, _currentFrontendCredentialsProvider.CurrentUser?.EnvironmentType.ToAnalyticString());
        }
    }
}
