/*
 * Builds the fixed list of eleven start-copy rules for one strategy and one selected account. The
 * factory holds only the injected pieces that are the same for every list: the copying-enabled
 * value source factory, the already-copied value source factory and the copy accounts repository.
 * Per-call inputs come from the caller, including the plant status value source, which the caller
 * creates and five rules share.
 */
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.Domain.Copy.StrategyProviders;
using Core.Container.Attributes;
using Core.Container;
using Common.Domain.ValueSources;
using Mobile.Domain.Copy.Followers.Account;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation
{
    [Export(InstanceKind.PerDependency, typeof (IStartCopyingRulesFactory))]
    public class StartCopyingRulesFactory : IStartCopyingRulesFactory
    {
        /// <summary>
        /// Passed on to the copying-enabled rule rather than used here.
        /// </summary>
        private readonly IFactory<ISelectedAccountProvider, ISelectedAccountCopyingEnabledValueSource>
            _selectedAccountCopyingEnabledValueSourceFactory;

        private readonly IStrategyAlreadyCopiedValueSourceFactory _strategyAlreadyCopiedValueSourceFactory;
        /// <summary>
        /// Only the isolated-broker rule receives the repository.
        /// </summary>
        private readonly ICopyAccountsRepository _copyAccountsRepository;

        public StartCopyingRulesFactory(
            IFactory<ISelectedAccountProvider, ISelectedAccountCopyingEnabledValueSource>
                selectedAccountCopyingEnabledValueSourceFactory,
            IStrategyAlreadyCopiedValueSourceFactory strategyAlreadyCopiedValueSourceFactory, ICopyAccountsRepository copyAccountsRepository)
        {
            _selectedAccountCopyingEnabledValueSourceFactory = selectedAccountCopyingEnabledValueSourceFactory;
            _strategyAlreadyCopiedValueSourceFactory = strategyAlreadyCopiedValueSourceFactory;
            _copyAccountsRepository = copyAccountsRepository;
        }

        public IStartCopyRule[] CreateRules(IStrategyProvider strategyProvider,
            ISelectedAccountProvider selectedAccountProvider, IValueSource<PlantStatus?> selectedAccountPlantStatusValueSource)
        {
            // A new array is built on each call, so rules are never shared between callers.
            // CanStartCopyValidator lists violated rules in this order, because its filter keeps
            // the order. The copying-enabled and already-copied rules receive factories instead of
            // ready-built value sources.
            return new IStartCopyRule[]
            {
                new CanCopyOnlyStartedStrategiesRule(strategyProvider),
                new CanCopyIfCopyingIsEnabledForParentAccountRule(selectedAccountProvider, _selectedAccountCopyingEnabledValueSourceFactory),
                new StrategyIsNotCopiedYetRule(strategyProvider, selectedAccountProvider, _strategyAlreadyCopiedValueSourceFactory),
                new GuestMemberBrokersCantCopyStrategiesRule(selectedAccountPlantStatusValueSource),
                new UnknownMemberBrokersCantCopyStrategiesRule(selectedAccountPlantStatusValueSource),
                new CantCopyIsolatedStrategiesOfOtherBrokersRule(strategyProvider, selectedAccountPlantStatusValueSource),
                new DemoMemberBrokerCanCopyOnlyFreeStrategiesRule(strategyProvider, selectedAccountPlantStatusValueSource),
                new AccountLeverageShouldBeEqualToStrategyProviderLeverageWarningRule(strategyProvider, selectedAccountProvider),
                new IsolatedBrokerCanCopyOnlyOwnStrategiesRule(strategyProvider, selectedAccountProvider, selectedAccountPlantStatusValueSource, _copyAccountsRepository),
                new NettedOrSpreadBettingAccountsAreNotAllowedRule(selectedAccountProvider),
                new CopyLiveStrategyOnDemoAccountIsForbiddenRule(strategyProvider, selectedAccountProvider)
            };
        }
    }
}
