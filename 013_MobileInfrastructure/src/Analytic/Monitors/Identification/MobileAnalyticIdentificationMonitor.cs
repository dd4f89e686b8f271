/*
 * Plugs the mobile app into the shared identification monitor. The connection status provider,
 * analytics service and channel translator all go to the base class, which decides when the
 * created event is needed. This class only builds that event and adds the AppsFlyer id.
 */
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events.Pellaro;
using Common.Domain.Connection;
using Common.Infrastructure.Analytic.Monitors.Identification;
using Core.Container.Attributes;
using Mobile.Infrastructure.Analytic.AppsFlyer;

namespace Mobile.Infrastructure.Analytic.Monitors.Identification
{
    /// <summary>
    /// Mobile identification monitor. Its only addition is the AppsFlyer id on the
    /// PellaroCreatedAnalyticEvent.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IAnalyticIdentificationMonitor))]
    public class MobileAnalyticIdentificationMonitor : AnalyticIdentificationMonitorBase
    {
        private readonly IAppsFlyerIdProvider _appsFlyerIdProvider;

        public MobileAnalyticIdentificationMonitor(ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
            IAnalyticService analyticService, IAnalyticsAuthenticationChannelTranslator analyticsAuthenticationChannelTranslator,
            IAppsFlyerIdProvider appsFlyerIdProvider) : base(cIdMainConnectionStatusProvider, analyticService, analyticsAuthenticationChannelTranslator)
        {
            _appsFlyerIdProvider = appsFlyerIdProvider;
        }

        protected override PellaroCreatedAnalyticEvent CreatePellaroCreatedEvent(string userIdAsString, string channel)
        {
            // The AppsFlyer id is read at each event creation rather than once in the constructor,
            // so a value that becomes available later is still picked up.
            return new PellaroCreatedAnalyticEvent(userIdAsString, channel, _appsFlyerIdProvider.Get());
        }
    }
}
