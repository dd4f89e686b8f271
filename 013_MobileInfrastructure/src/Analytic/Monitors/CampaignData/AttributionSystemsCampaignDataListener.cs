/*
 * Normalizes campaign parameters from two attribution sources, Branch and AppsFlyer, into one
 * dictionary with five fixed keys and raises Received through the main-thread dispatcher. Each
 * source callback reads source, medium, name, term and click id under that source's own parameter
 * names. Both callbacks then hand the five values to RaiseReceivedIfNeeded. That method drops the
 * payload when all five are null and replaces any single null with "unknown", so subscribers
 * always see all five keys with non-null values.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Analytic.AppsFlyer;
using Mobile.Infrastructure.Conversion;

namespace Mobile.Infrastructure.Analytic.Monitors.CampaignData
{
    public class AttributionSystemsCampaignDataListener : IAttributionSystemsCampaignDataListener, IBranchParametersListener, IAppsFlyerParametersListener
    {
        /// <summary>
        /// Branch parameter names. The "~stage" parameter is read as the click id value.
        /// </summary>
        public const string BranchCampaignSourceParameterName = "~channel";

        public const string BranchCampaignMediumParameterName = "~feature";

        public const string BranchCampaignNameParameterName = "~campaign";

        public const string BranchCampaignTermParameterName = "~tags";

        public const string BranchCampaignGclidParameterName = "~stage";

        /// <summary>
        /// AppsFlyer parameter names. Their values arrive as strings, so they are passed on without
        /// conversion.
        /// </summary>
        public const string AppsFlyerCampaignSourceParameterName = "media_source";

        public const string AppsFlyerCampaignMediumParameterName = "af_channel";

        public const string AppsFlyerCampaignNameParameterName = "campaign";

        public const string AppsFlyerCampaignTermParameterName = "af_keywords";

        public const string AppsFlyerCampaignGclidParameterName = "clickid";

        /// <summary>
        /// Used so Received handlers run through the main-thread dispatcher rather than on the
        /// thread that delivered the parameters.
        /// </summary>
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        public AttributionSystemsCampaignDataListener(IMainThreadDispatcher mainThreadDispatcher)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
        }

        public void OnAppsFlyerParametersReceived(IDictionary<string, string> data)
        {
            string source = data.GetItemOrDefault(AppsFlyerCampaignSourceParameterName);
            string medium = data.GetItemOrDefault(AppsFlyerCampaignMediumParameterName);
            string name = data.GetItemOrDefault(AppsFlyerCampaignNameParameterName);
            string term = data.GetItemOrDefault(AppsFlyerCampaignTermParameterName);
            string gclid = data.GetItemOrDefault(AppsFlyerCampaignGclidParameterName);
            
            RaiseReceivedIfNeeded(source, medium, name, term, gclid);
        }

        public void OnBranchParametersReceived(IDictionary<string, object> data)
        {
            // Branch values are objects. The null-conditional ToString keeps a missing value as
            // null, so the all-null check in RaiseReceivedIfNeeded still applies to it.
            string source = data.GetItemOrDefault(BranchCampaignSourceParameterName)?.ToString();
            string medium = data.GetItemOrDefault(BranchCampaignMediumParameterName)?.ToString();
            string name = data.GetItemOrDefault(BranchCampaignNameParameterName)?.ToString();
            string term = data.GetItemOrDefault(BranchCampaignTermParameterName)?.ToString();
            string gclid = data.GetItemOrDefault(BranchCampaignGclidParameterName)?.ToString();
            
            RaiseReceivedIfNeeded(source, medium, name, term, gclid);
        }

        public event Action<Dictionary<string, object>> Received;
        
        private void RaiseReceivedIfNeeded(string source, string medium, string name, string term, string gclid)
        {
            // For example, data holding only media_source = "x" produces source "x" and "unknown"
            // for the other four, while data holding none of the five keys raises nothing.
            if (source == null && medium == null && name == null && term == null && gclid == null)
            {
                return;
            }

            var campaignData = new Dictionary<string, object>
            {
                {"AttributionSystemsCampaignSource", source ?? "unknown"},
                {"AttributionSystemsCampaignMedium", medium ?? "unknown"},
                {"AttributionSystemsCampaignName", name ?? "unknown"},
                {"AttributionSystemsCampaignTerm", term ?? "unknown"},
                {"AttributionSystemsCampaignGclid", gclid ?? "unknown"},
            };
            
            // The dispatch is queued at high priority with no cancellation and is not awaited, so
            // the source callback returns before handlers run.
            _mainThreadDispatcher.ExecuteAsync(() => Received.Raise(campaignData), DispatcherPriority.High, PublicCancellationToken.None);
        }
    }
}
