/*
 * Logged-in analytics event that carries the partner broker's name. The NotNull annotation marks
 * that name as required, although nothing checks it at runtime.
 */
using JetBrains.Annotations;

namespace Common.Domain.Analytic.Events.Partners
{
    public class FeaturedBrokerLinkClickedAnalyticEvent : IAnalyticLoggedInEvent
    {
        [NotNull]
        public string PartnerBrokerName { get; }

        public FeaturedBrokerLinkClickedAnalyticEvent([NotNull] string partnerBrokerName)
        {
            PartnerBrokerName = partnerBrokerName;
        }
    }
}
