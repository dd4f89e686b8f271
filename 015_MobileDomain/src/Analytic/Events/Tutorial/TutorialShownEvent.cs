/*
 * Immutable analytic event for a shown tutorial, holding Method, KycStatus and LiveAccount as
 * plain strings set in the constructor.
 */
using Common.Domain.Analytic.Events;

namespace Mobile.Domain.Analytic.Events.Tutorial
{
    public class TutorialShownEvent : IAnalyticEvent
    {
        public TutorialShownEvent(string method, string kycStatus, string liveAccount)
        {
            Method = method;
            KycStatus = kycStatus;
            LiveAccount = liveAccount;
        }

        public string Method { get; }
        public string KycStatus { get; }
        public string LiveAccount { get; }
    }
}
