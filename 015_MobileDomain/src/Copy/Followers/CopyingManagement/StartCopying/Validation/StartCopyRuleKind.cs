/*
 * Identifies each start-copy rule, covering strategy state, broker membership, account type,
 * leverage and live-versus-demo combinations.
 */
namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation
{
    public enum StartCopyRuleKind
    {
        CanCopyOnlyStartedStrategies,
        CanCopyIfCopyingIsEnabledForParentAccount,
        StrategyIsNotCopiedYet,
        GuestMemberBrokersCantCopyStrategies,
        UnknownMemberBrokersCantCopyStrategies,
        DemoMemberBrokerCanCopyOnlyFreeStrategies,
        IsolatedBrokerCanCopyOnlyOwnStrategies,
        CantCopyIsolatedStrategiesOfOtherBrokers,
        /// <summary>
        /// This is the only kind whose name marks it as a warning; the other names read as
        /// restrictions.
        /// </summary>
        AccountLeverageShouldBeEqualToStrategyProviderLeverageWarning,
        NettedOrSpreadBettingAccountsAreNotAllowed,
        CopyLiveStrategyOnDemoAccountIsForbidden,
    }
}
