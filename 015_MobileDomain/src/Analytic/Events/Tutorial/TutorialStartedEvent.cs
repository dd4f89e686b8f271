/*
 * Immutable analytic event for a started tutorial, holding KycStatus and LiveAccount as plain
 * strings.
 */
using Common.Domain.Analytic.Events;

namespace Mobile.Domain.Analytic.Events.Tutorial
{
    public class TutorialStartedEvent : IAnalyticEvent
    {
        public TutorialStartedEvent(string kycStatus, string liveAccount)
        {
            KycStatus = kycStatus;
            LiveAccount = liveAccount;
        }

        public string KycStatus { get; }
        public string LiveAccount { get; }
    }
}
