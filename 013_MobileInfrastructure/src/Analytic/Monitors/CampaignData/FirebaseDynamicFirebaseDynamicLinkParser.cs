/*
 * Extracts the five UTM query parameters of a Firebase dynamic link into a dictionary with fixed
 * "FirebaseUtm..." keys. Parse does not throw: any exception is logged together with the link, and
 * an empty dictionary is returned instead.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Infrastructure.Http;

namespace Mobile.Infrastructure.Analytic.Monitors.CampaignData
{
    [Export(InstanceKind.Single, typeof(IFirebaseDynamicLinkParser))]
    public class FirebaseDynamicFirebaseDynamicLinkParser : IFirebaseDynamicLinkParser
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("FirebaseDynamicFirebaseDynamicLinkParser");

        private const string FirebaseUtmSourceKey = "utm_source";

        private const string FirebaseUtmMediumKey = "utm_medium";

        private const string FirebaseUtmCampaignKey = "utm_campaign";

        private const string FirebaseUtmTermKey = "utm_term";

        private const string FirebaseUtmGclidKey = "utm_gclid";

        public Dictionary<string, object> Parse(string link)
        {
            try
            {
                var data = new Dictionary<string, object>();
                // The Uri constructor throws for a null, relative or malformed link string, and
                // that exception lands in the catch below.
                var parameters = PclHttpUtility.ParseQueryString(new Uri(link));
                // All five keys are added whatever the query contains, so a successful parse
                // always has five entries and a failed one has none.
                data.Add("FirebaseUtmSource", parameters[FirebaseUtmSourceKey]);
                data.Add("FirebaseUtmMedium", parameters[FirebaseUtmMediumKey]);
                data.Add("FirebaseUtmCampaign", parameters[FirebaseUtmCampaignKey]);
                data.Add("FirebaseUtmTerm", parameters[FirebaseUtmTermKey]);
                data.Add("FirebaseUtmGclid", parameters[FirebaseUtmGclidKey]);
                return data;
            }
            catch (Exception exception)
            {
                _logger.Error(exception, $"Given link: \"{link}\" parse failed.");
                // Callers can tell failure apart only by the empty result, because no exception
                // escapes this method.
                return new Dictionary<string, object>();
            }
        }
    }
}
