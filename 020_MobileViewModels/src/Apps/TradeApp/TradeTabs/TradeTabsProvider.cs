/*
 * Supplies the trade app's tab view models from lazily created instances, registering each with
 * the active-tab registry the first time it is created. LightTabs is built on every read and by
 * default holds just the watchlist tab. FullTabs stays unset until InitializeFullTabs has awaited
 * the application-initialized signal, and then holds all seven tabs. Both sets draw on the same
 * Lazy fields, so the watchlist tab is one instance, registered once. Dispose walks the same seven
 * Lazy fields through the registry.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Mobile.Domain.Application;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Apps.TradeApp.Transactions;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Navigation.Registry;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs
{
    [Export(InstanceKind.PerDependency, typeof(ITradeTabsProvider))]
    public class TradeTabsProvider : ITradeTabsProvider
    {
        private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;
        private readonly Lazy<IMainBonusesTabViewModel> _bonusesTabViewModel;
        private readonly Lazy<IMainHistoryTabViewModel> _historyTabViewModel;
        private readonly IMainApplicationInitializedSignalService _mainApplicationInitializedSignalService;
        private readonly Lazy<IMainOrdersTabViewModel> _ordersTabViewModel;
        private readonly Lazy<IMainPositionsTabViewModel> _positionsTabViewModel;
        private readonly Lazy<IMainPriceAlertsTabViewModel> _priceAlertsTabViewModel;
        private readonly Lazy<ITransactionsTabViewModel> _transactionsTabViewModel;
        private readonly Lazy<IWatchlistTabViewModel> _watchlistTabViewModel;

        public TradeTabsProvider(
            IActiveTabViewModelRegistry activeTabViewModelRegistry,
            IMainApplicationInitializedSignalService mainApplicationInitializedSignalService,
            Lazy<IWatchlistTabViewModel> watchlistTabViewModel,
            Lazy<IMainOrdersTabViewModel> ordersTabViewModel,
            Lazy<IMainPositionsTabViewModel> positionsTabViewModel,
            Lazy<IMainHistoryTabViewModel> historyTabViewModel,
            Lazy<IMainPriceAlertsTabViewModel> priceAlertsTabViewModel,
            Lazy<ITransactionsTabViewModel> transactionsTabViewModel,
            Lazy<IMainBonusesTabViewModel> bonusesTabViewModel)
        {
            _activeTabViewModelRegistry = activeTabViewModelRegistry;
            _mainApplicationInitializedSignalService = mainApplicationInitializedSignalService;
            _watchlistTabViewModel = watchlistTabViewModel;
            _ordersTabViewModel = ordersTabViewModel;
            _positionsTabViewModel = positionsTabViewModel;
            _historyTabViewModel = historyTabViewModel;
            _priceAlertsTabViewModel = priceAlertsTabViewModel;
            _transactionsTabViewModel = transactionsTabViewModel;
            _bonusesTabViewModel = bonusesTabViewModel;
        }

        /// <summary>
        /// Not cached: each read calls GetLightTabs and returns a new array. The elements are the
        /// Lazy-held instances, so repeated reads create nothing new.
        /// </summary>
        public ITabViewModel[] LightTabs => GetLightTabs();

        /// <summary>
        /// Null until InitializeFullTabs has completed.
        /// </summary>
        public ITabViewModel[] FullTabs { get; private set; }

        public async Task InitializeFullTabs(CancellationToken cancellationToken)
        {
            // Tabs not already created through LightTabs are created only after the
            // application-initialized signal.
            await _mainApplicationInitializedSignalService.Initialized.ContinueInBackgroundWhenCancelled(cancellationToken);

            FullTabs = GetFullTabs();
        }

        /// <summary>
        /// Virtual so a subclass can choose another light set. The default is the watchlist tab
        /// alone.
        /// </summary>
        protected virtual ITabViewModel[] GetLightTabs()
        {
            return new ITabViewModel[]
            {
                CreateAndRegister(_watchlistTabViewModel)
            };
        }

        /// <summary>
        /// A new array on each call, but with the same Lazy-held instances, so a second call
        /// creates and registers no further tabs.
        /// </summary>
        private ITabViewModel[] GetFullTabs()
        {
            return new ITabViewModel[]
            {
                CreateAndRegister(_watchlistTabViewModel),
                CreateAndRegister(_positionsTabViewModel),
                CreateAndRegister(_ordersTabViewModel),
                CreateAndRegister(_priceAlertsTabViewModel),
                CreateAndRegister(_historyTabViewModel),
                CreateAndRegister(_transactionsTabViewModel),
                CreateAndRegister(_bonusesTabViewModel)
            };
        }

        private T CreateAndRegister<T>(Lazy<T> lazyViewModel)
            where T : ITabViewModel
        {
            // IsValueCreated must be read before Value, because reading Value creates the
            // instance. The flag tells whether this very call created it.
            bool isCreated = lazyViewModel.IsValueCreated;
            T viewModel = lazyViewModel.Value;
            if (!isCreated)
            {
                // Registering only on first creation keeps a tab out of the registry a second time
                // when both tab sets, or repeated calls, ask for it.
                _activeTabViewModelRegistry.Register(viewModel);
            }

            return viewModel;
        }

        /// <summary>
        /// Covers all seven Lazy tab fields, the same ones GetFullTabs uses, whether or not
        /// FullTabs was ever built.
        /// </summary>
        public virtual void Dispose()
        {
            _watchlistTabViewModel.UnregisterAndDisposeIfCreated(_activeTabViewModelRegistry);
            _positionsTabViewModel.UnregisterAndDisposeIfCreated(_activeTabViewModelRegistry);
            _ordersTabViewModel.UnregisterAndDisposeIfCreated(_activeTabViewModelRegistry);
            _priceAlertsTabViewModel.UnregisterAndDisposeIfCreated(_activeTabViewModelRegistry);
            _historyTabViewModel.UnregisterAndDisposeIfCreated(_activeTabViewModelRegistry);
            _transactionsTabViewModel.UnregisterAndDisposeIfCreated(_activeTabViewModelRegistry);
            _bonusesTabViewModel.UnregisterAndDisposeIfCreated(_activeTabViewModelRegistry);
        }
    }
}
