/*
 * Tab host of the trade app. It starts with the provider's light tab set. On initialization it
 * waits for the full set and adds it, leaving out the bonuses tab unless the trading account has a
 * broker or partner bonus. A value source over trading account info then adds or removes the
 * bonuses tab as that changes. A duplicated watchlist and the back button both steer selection
 * back to the watchlist tab. Dispose unsubscribes both events and disposes the value source, the
 * account selector, the tab provider and finally the base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.Extensions;
using Common.Domain.ValueSources;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;


using Mobile.Domain.Tutorial;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands;
using Mobile.ViewModels.Main.FluidOnBoardingRibbon;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Tabs;


namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs
{
    [Export(InstanceKind.PerDependency, typeof(ITradeAppViewModel), typeof(TradeAppViewModel))]
    public class TradeAppViewModel : TabbedPageViewModel<TradeAppViewModelParameters, TradeTabs>, ITradeAppViewModel
    {
        private readonly Lazy<IAddSymbolsCommand> _addSymbolsCommand;
        private readonly IConfirmApplicationExitService _confirmApplicationExitService;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly ITradeTabsProvider _tradeTabsProvider;
        private readonly IValueSourcePerDependency<bool> _tradingAccountHasBonusValueSource;
        private readonly IWatchlistDuplicatedNotificationService _watchlistDuplicatedNotificationService;

        public TradeAppViewModel(
            Lazy<IAddSymbolsCommand> addSymbolsCommandLazy,
            IFactory<ITradeTabsProvider> tradeTabsProviderFactory,
            ILinkedAccountsSelectorViewModelFactory linkedAccountsSelectorViewModelFactory,
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
            ITutorialAvailabilityValueSource tutorialAvailabilityValueSource,
            ITradingAccountInfoRepository tradingAccountInfoRepository,
            IConfirmApplicationExitService confirmApplicationExitService,
            IScreenAnalyticService screenAnalyticService,
            IWatchlistDuplicatedNotificationService watchlistDuplicatedNotificationService) : base(
            mainThreadDispatcher,
            privateCancellationTokenFactory,
            fluidOnBoardingRibbonViewModelFactory,
            tutorialAvailabilityValueSource,
            screenAnalyticService)
        {
            // The provider comes from a factory rather than being shared, so this view model
            // disposes it.
            _tradeTabsProvider = tradeTabsProviderFactory.Create();
            _mainThreadDispatcher = mainThreadDispatcher;
            _confirmApplicationExitService = confirmApplicationExitService;
            _watchlistDuplicatedNotificationService = watchlistDuplicatedNotificationService;

            _addSymbolsCommand = addSymbolsCommandLazy;

            LinkedAccountsSelectorViewModel =
                linkedAccountsSelectorViewModelFactory.Create(AccountSelectorFilterType.AllAccounts);

            // True when either bonus field has a value. Its Invalidated event drives adding or
            // removing the bonuses tab after initialization.
            _tradingAccountHasBonusValueSource =
                tradingAccountInfoRepository
                    .TradingAccountInfo
                    .CreateValueSourceFromUpdatedEvent(info => info.BonusFromBroker.HasValue ||
                                                               info.BonusFromPartner.HasValue);
            _tradingAccountHasBonusValueSource.Invalidated += OnTradingAccountHasBonusInvalidated;

            _watchlistDuplicatedNotificationService.Duplicated += OnWatchlistDuplicated;

            // The light set, which holds only the watchlist tab in the provider's default, is
            // shown before InitializeAsync adds the full set.
            AddTabs(_tradeTabsProvider.LightTabs);
        }

        public override bool IsSecondInitializationAllowed => true;

        public ILinkedAccountsSelectorViewModel LinkedAccountsSelectorViewModel { get; }

        public void HandleBackPressed()
        {
            // Back on the watchlist tab starts exit confirmation. On any other tab it returns to
            // the watchlist instead of leaving the app.
            if (SelectedTabViewModel is Watchlist.IWatchlistTabViewModel)
            {
                _confirmApplicationExitService.Start();
                return;
            }

            SetSelectedTab(TradeTabs.Watchlists);
        }

        private void OnTradingAccountHasBonusInvalidated()
        {
            // Before initialization FullTabs is still unset, and InitializeAsync reads the current
            // bonus value itself, so earlier changes can be ignored.
            if (!IsInitialized)
            {
                return;
            }

            // Single requires exactly one bonuses tab among the full tabs, and the provider's full
            // set builds exactly one.
            var bonusesTab = _tradeTabsProvider.FullTabs.Single(model => model is Bonuses.IMainBonusesTabViewModel);
            if (_tradingAccountHasBonusValueSource.Value)
            {
                AddTabs(new[] {bonusesTab});
            }
            else
            {
                RemoveTabs(new[] {bonusesTab});
            }
        }
        
        protected override async Task InitializeAsync(TradeAppViewModelParameters parameters,
            IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(parameters, cancellationToken);

            // FullTabs is only assigned after this await, so it must precede any read of it.
            await _tradeTabsProvider.InitializeFullTabs(cancellationToken.SystemThreadingToken);

            // Filters the seven full tabs. With no broker or partner bonus, six remain and bonuses
            // is left out; with either bonus, all seven are added.
            var fullTabViewModels = _tradeTabsProvider.FullTabs.Where(vm =>
                _tradingAccountHasBonusValueSource.Value || !(vm is Bonuses.IMainBonusesTabViewModel)).ToArray();
            AddTabs(fullTabViewModels);

            if (parameters.ExecuteAddSymbolToWatchlistCommand)
            {
                // Dispatched to the main thread without being awaited, so initialization does not
                // wait for the add-symbols flow. The Lazy creates the command only on this first
                // use.
                _mainThreadDispatcher.ExecuteAsync(() => _addSymbolsCommand.Value.Execute(null))
                    .IgnoreResult();
            }

            // Raises change notification for every property once the tab set has changed.
            RaiseAllPropertiesChanged();
        }

        private void OnWatchlistDuplicated()
        {
            SetSelectedTab(TradeTabs.Watchlists);
        }

        /// <summary>
        /// Covers the same seven kinds as the provider's full tab set, each mapped to that tab's
        /// view model interface.
        /// </summary>
        protected override Dictionary<TradeTabs, Type> TabKindToViewModelTypeDictionary { get; } =
            new Dictionary<TradeTabs, Type>
            {
                [TradeTabs.Watchlists] = typeof(Watchlist.IWatchlistTabViewModel),
                [TradeTabs.Positions] = typeof(Positions.IPositionsTabViewModel),
                [TradeTabs.Orders] = typeof(Orders.IOrdersTabViewModel),
                [TradeTabs.PriceAlerts] = typeof(PriceAlerts.IPriceAlertsTabViewModel),
                [TradeTabs.History] = typeof(History.IHistoryTabViewModel),
                [TradeTabs.Transactions] = typeof(Transactions.ITransactionsTabViewModel),
                [TradeTabs.Bonuses] = typeof(Bonuses.IMainBonusesTabViewModel)
            };

        /// <summary>
        /// Handlers are detached before the value source is disposed, so neither event reaches a
        /// view model that is being torn down.
        /// </summary>
        public override void Dispose()
        {
            _tradingAccountHasBonusValueSource.Invalidated -= OnTradingAccountHasBonusInvalidated;
            _watchlistDuplicatedNotificationService.Duplicated -= OnWatchlistDuplicated;
            _tradingAccountHasBonusValueSource.Dispose();
            LinkedAccountsSelectorViewModel.Dispose();
            _tradeTabsProvider.Dispose();
            base.Dispose();
        }
    }
}
