/*
 * Builds start-copying fee view models from the injected money formatter and the strategy and
 * currency sources passed in.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
    using Common.Domain.ValueSources;
    using AccountSelector;
    using Common.ViewModels.Formatting;
    using Core.Container.Attributes;
    using Mobile.Domain.Copy.StrategyProviders;

    /// <summary>
    /// Registered as PerDependency; it only holds the shared money formatter, and each screen
    /// passes in its own strategy and currency sources.
    /// </summary>
    [Export(InstanceKind.PerDependency,
        "Copy",
        typeof(IStartCopyingFeesViewModelFactory))]
    public class StartCopyingFeesViewModelFactory : IStartCopyingFeesViewModelFactory
    {
        private readonly IMoneyFormatter _moneyFormatter;

        public StartCopyingFeesViewModelFactory(IMoneyFormatter moneyFormatter)
        {
            _moneyFormatter = moneyFormatter;
        }

        /// <summary>
        /// Each call returns a new view model that is already subscribed to the given provider and
        /// sources. The caller owns it and should Dispose it to detach those handlers.
        /// </summary>
        public IStartCopyingFeesViewModel Create(
            IStrategyProvider strategyProvider,
            IMinInvestmentInCurrentTraderAccountCurrencyValueSource minInvestmentInCurrentTraderAccountCurrencyValueSource,
            IDepositAssetNameValueSource depositAssetNameValueSource,
            IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource)
        {
            return new StartCopyingFeesViewModel(
                strategyProvider,
                minInvestmentInCurrentTraderAccountCurrencyValueSource,
                depositAssetNameValueSource,
                depositAssetDigitsEagerValueSource,
                _moneyFormatter);
        }
    }
}
