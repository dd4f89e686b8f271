/*
 * Forwards campaign attribution data to the analytics service as user identity properties. The
 * constructor subscribes to the listener's Received event. Each payload is passed to Identify only
 * after the service's Initialization task has completed. Dispose removes the subscription.
 */
using System.Collections.Generic;
using Common.Domain.Analytic;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Analytic.Monitors.CampaignData
{
    [Export(InstanceKind.Single, typeof(IAttributionSystemsAnalyticMonitor))]
    public class AttributionSystemsAnalyticMonitor : IAttributionSystemsAnalyticMonitor
    {
        private readonly IAnalyticService _analyticService;

        private readonly IAttributionSystemsCampaignDataListener _attributionSystemsCampaignDataListener;

        public AttributionSystemsAnalyticMonitor(IAttributionSystemsCampaignDataListener attributionSystemsCampaignDataListener, IAnalyticService analyticService)
        {
            _attributionSystemsCampaignDataListener = attributionSystemsCampaignDataListener;
            _analyticService = analyticService;
            _attributionSystemsCampaignDataListener.Received += OnAttributionSystemsCampaignDataReceived;
        }

        /// <summary>
        /// Because Initialization is awaited first, a payload that arrives before analytics is
        /// ready is held until then rather than sent to an uninitialized service.
        /// </summary>
        private async void OnAttributionSystemsCampaignDataReceived(Dictionary<string, object> campaignData)
        {
            await _analyticService.Initialization;
            _analyticService.Identify(campaignData);
        }

        public void Dispose()
        {
            _attributionSystemsCampaignDataListener.Received -= OnAttributionSystemsCampaignDataReceived;
        }
    }
}
