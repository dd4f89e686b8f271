/*
 * Analytic event typed as IAnalyticLoggedInEvent and IAnalyticSingleEvent, recording the
 * ITraderCredentials switched to and, optionally, an item id and item type string.
 */
using Common.Domain.Account;
using Common.Domain.Analytic.Events;

namespace Mobile.Domain.Analytic.Events
{
    public class MobileAccountSwitchedAnalyticEvent : IAnalyticLoggedInEvent, IAnalyticSingleEvent
    {
        /// <summary>
        /// Chains to the one-argument constructor first, so NewTraderCredentials is set before
        /// ItemId and AnalyticItemType; with the one-argument form both stay null.
        /// </summary>
        public MobileAccountSwitchedAnalyticEvent(ITraderCredentials newTraderCredentials, long? itemId, string analyticItemType) : this(newTraderCredentials)
        {
            ItemId = itemId;
            AnalyticItemType = analyticItemType;
        }

        public MobileAccountSwitchedAnalyticEvent(ITraderCredentials newTraderCredentials)
        {
            NewTraderCredentials = newTraderCredentials;
        }

        public ITraderCredentials NewTraderCredentials { get; }
        public long? ItemId { get; }
        public string AnalyticItemType { get; }
    }
}
