/*
 * Analytics event for a logged-in user, recording which trader's account was created, whether it
 * is live, and the AccountCreationReason. Values are stored as given.
 */
using Common.Domain.Account;
using JetBrains.Annotations;

namespace Common.Domain.Analytic.Events.Account
{
    public class AccountCreatedAnalyticEvent : IAnalyticLoggedInEvent
    {
        public long TraderId { get; }
        public bool IsLive { get; }
        public AccountCreationReason Reason { get; }
        
        public AccountCreatedAnalyticEvent(long traderId, bool isLive, AccountCreationReason reason)
        {
            TraderId = traderId;
            Reason = reason;
            IsLive = isLive;
        }
    }
}
