/*
 * Hosts the create-order page by opening a child lifetime scope and filling it with the contexts a
 * new order needs: symbol, size, trade side, comment, entry price and post-order navigation
 * action. It then builds the order tabs from that scope. InitializeAsync runs on the main thread
 * in a fixed order: base initialisation, the close-screen service, the contexts, the tabs and
 * finally the symbol status message. Only the selected tab is initialised before the page
 * continues; the rest are initialised one at a time through the main-thread dispatcher at low
 * priority. If the symbol disappears the page closes itself, and Dispose tears down the watcher
 * subscription, the child scope and size persistence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain;
using Common.Domain.Performance;
using Common.Domain.Symbols;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Async;
using Mobile.Domain.Context;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.TabCollection;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Main.FluidOnBoardingRibbon;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Performance;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    [Export(InstanceKind.PerDependency, typeof(ICreateOrderViewModel), typeof(CreateOrderViewModel))]
    public class CreateOrderViewModel
        : TabbedPageViewModel<CreateOrderViewModelParameters, CreateOrderTabKind>
        , ICreateOrderViewModel
    {
        /// <summary>
        /// This child scope belongs to this page; the contexts, tab provider, tab collection and
        /// status message are all created or resolved from it.
        /// </summary>
        private readonly ILifetimeScope _lifetimeScope;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly INavigationService _mvxNavigationService;
        private readonly ISizePersistenceServiceFactory _sizePersistenceServiceFactory;
        private readonly ISymbolDefaultSizeService _symbolDefaultSizeService;
        /// <summary>
        /// Assigned in InitializeContexts, so it stays null if the page is disposed before that
        /// point.
        /// </summary>
        private ISizePersistenceService _sizePersistenceService;
        /// <summary>
        /// Also assigned in InitializeContexts; Dispose checks it for null before unsubscribing.
        /// </summary>
        private IRepositoryContextWatcher<ISymbol> _symbolContextWatcher;
        /// <summary>
        /// Filled by InitializeTabs and read again by the low-priority background loop.
        /// </summary>
        private ITabViewModel[] _tabViewModels;
        /// <summary>
        /// Maps each of the four tab kinds to the tab view-model interface registered for it.
        /// </summary>
        protected override Dictionary<CreateOrderTabKind, Type> TabKindToViewModelTypeDictionary { get; } = new Dictionary<CreateOrderTabKind, Type>
        {
            {CreateOrderTabKind.Market, typeof(INewMarketOrderTabViewModelBase)},
            {CreateOrderTabKind.Limit, typeof(INewLimitPendingOrderTabViewModel)},
            {CreateOrderTabKind.Stop, typeof(INewStopPendingOrderTabViewModel)},
            {CreateOrderTabKind.StopLimit, typeof(INewStopLimitPendingOrderTabViewModel)}
        };

        public CreateOrderViewModel(ILifetimeScope parentLifetimeScope,
            IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
            INavigationService mvxNavigationService,
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
            ISymbolDefaultSizeService symbolDefaultSizeService,
            ISizePersistenceServiceFactory sizePersistenceServiceFactory,
            ITutorialAvailabilityValueSource tutorialAvailabilityValueSource,
            IScreenAnalyticService screenAnalyticService)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, fluidOnBoardingRibbonViewModelFactory,
                tutorialAvailabilityValueSource, screenAnalyticService)
        {
            _mvxNavigationService = mvxNavigationService;
            _mainThreadDispatcher = mainThreadDispatcher;
            _symbolDefaultSizeService = symbolDefaultSizeService;
            _sizePersistenceServiceFactory = sizePersistenceServiceFactory;

            using (SystemTrace.Measure(nameof(CreateOrderViewModel) + " ctor", loggingMode: SystemTraceLoggingMode.LogStart | SystemTraceLoggingMode.LogEnd))
            {
                Title = brokerSpecificStringsProvider.CreateOrderPageTitle;
                // Everything registered later in this scope stays private to this page instance,
                // and it ends when the page is disposed.
                _lifetimeScope = parentLifetimeScope.BeginLifetimeScope();
            }
        }

        public ISymbolStatusMessageForCreateOrderViewModel SymbolStatusMessageViewModel { get; private set; }

        /// <summary>
        /// Fixed at construction from the broker-specific strings and never changed.
        /// </summary>
        public override string Title { get; }

        protected override async Task InitializeAsync(CreateOrderViewModelParameters parameters, IPublicCancellationToken cancellationToken)
        {
            using (SystemTrace.Measure(nameof(CreateOrderViewModel) + " " + nameof(InitializeAsync), loggingMode: SystemTraceLoggingMode.LogStart | SystemTraceLoggingMode.LogEnd))
            {
                // Initialisation must start on the main thread, which also hosts the
                // background-tab dispatch.
                ThreadAssert.IsMain();

                using (SystemTrace.Measure(nameof(CreateOrderViewModel) + " base." + nameof(InitializeAsync), loggingMode: SystemTraceLoggingMode.LogStart | SystemTraceLoggingMode.LogEnd))
                {
                    await base.InitializeAsync(parameters, cancellationToken);
                }

                // The close-screen service is registered in the child scope before any context or
                // tab is created.
                _lifetimeScope.CreateAndInitializeCloseScreenService(this);

                using (SystemTrace.Measure(nameof(CreateOrderViewModel) + " " + nameof(InitializeContexts), loggingMode: SystemTraceLoggingMode.LogStart | SystemTraceLoggingMode.LogEnd))
                {
                    // Contexts come before tabs because the tab provider and tab collection are
                    // resolved from the same scope the contexts were just placed in.
                    await InitializeContexts(parameters, cancellationToken);
                }

                using (SystemTrace.Measure(nameof(CreateOrderViewModel) + " " + nameof(InitializeTabs), loggingMode: SystemTraceLoggingMode.LogStart | SystemTraceLoggingMode.LogEnd))
                {
                    await InitializeTabs(parameters, cancellationToken);
                }
                // Cancellation is checked only here; a cancelled initialisation leaves
                // SymbolStatusMessageViewModel null, and Dispose tolerates that.
                if (cancellationToken.IsCanceled)
                    return;

                SymbolStatusMessageViewModel = _lifetimeScope.Create<ISymbolStatusMessageForCreateOrderViewModel>();
                // The setter is private and raises no notification, so the change is announced by
                // hand.
                RaisePropertyChanged(nameof(SymbolStatusMessageViewModel));
            }
        }

        private async Task InitializeContexts(CreateOrderViewModelParameters parameters, IPublicCancellationToken cancellationToken)
        {
            // Awaits both the symbol context and a repository watcher for the requested symbol
            // name.
            _symbolContextWatcher =
                await _lifetimeScope.CreateSymbolContextWithWatchersAsync(parameters.SymbolName, cancellationToken);
            // If the symbol later vanishes from the repository, the page closes itself.
            _symbolContextWatcher.ItemNotFound += OnSymbolNotFound;
            var symbolContext = (ISymbolContext) _symbolContextWatcher.Context;

            var symbol = symbolContext.Value;
            // The symbol's default size is used only when the caller passed no size.
            var defaultSize = _symbolDefaultSizeService.GetDefaultSize(symbol);

            // A size from the parameters wins when it is not null; otherwise, for example when the
            // caller omits Size, the symbol default is used.
            var sizeContext = _lifetimeScope.Create<Common.Domain.Sizes.Size, ISizeContext>(
                    parameters.Size ?? defaultSize);

            // Persistence watches the same size and symbol contexts and is disposed together with
            // the page.
            _sizePersistenceService = _sizePersistenceServiceFactory.Create(sizeContext, symbolContext);

            // These contexts are registered in the scope for other view models to resolve, so the
            // returned instances are not kept. The comment starts empty and the entry price wraps
            // a decimal that may be null.
            _lifetimeScope.Create<TradeSide, IContext<TradeSide>>(parameters.TradeSide);
            _lifetimeScope.Create<string, ICommentContext>(string.Empty);
            _lifetimeScope.Create<EntryPrice, IEntryPriceContext>(new EntryPrice(parameters.EntryPrice));

            // The action stays null when the caller supplied none.
            _lifetimeScope.Create<IAfterPlaceOrderNavigationActionContext>().Action = parameters.AfterPlaceOrderNavigationAction;
        }

        private void OnSymbolNotFound()
        {
            _mvxNavigationService.Close(this);
        }

        private async Task InitializeTabs(CreateOrderViewModelParameters parameters, IPublicCancellationToken cancellationToken)
        {
            // A desired Market tab becomes Limit when the market is not open; every other desired
            // kind is kept.
            var selectedTabKind = _lifetimeScope.Create<ICreateOrderSelectedTabProvider>().GetSelectedTabKind(parameters.DesiredTabKind);

            SetSelectedTab(selectedTabKind);

            var tabCollection = _lifetimeScope.Resolve<ICreateOrderTabCollection>();

            _tabViewModels = tabCollection.AvailableTabs;

            AddTabs(_tabViewModels);

            // Only the selected tab is awaited directly, so the page is usable once that tab is
            // ready. The cast requires each tab to implement ICreateOrderTabViewModel.
            await ((ICreateOrderTabViewModel)SelectedTabViewModel).InitializeAsync();

            await InitBackgroundTabsWithLowPriority(cancellationToken);
        }

        private async Task InitBackgroundTabsWithLowPriority(IPublicCancellationToken cancellationToken)
        {
            // The dispatcher only receives an async void delegate, so this source is what signals
            // that the loop has finished, or hands a tab's exception to the await below.
            var taskCompletionSource = new TaskCompletionSource<object>();

            async void InitializeBackgroundTabs()
            {
                // The query is lazy and evaluated when the dispatcher runs the loop. It drops null
                // entries and skips the already initialised selected tab.
                var backgroundTabs = _tabViewModels
                    .NotNull()
                    .Cast<ICreateOrderTabViewModel>()
                    .Where(vm => vm != SelectedTabViewModel);

                try
                {
                    // Tabs are initialised one after another, and the first failure ends the loop,
                    // leaving the later tabs uninitialised.
                    foreach (var tabViewModel in backgroundTabs)
                    {
                        await tabViewModel.InitializeAsync();
                    }

                    taskCompletionSource.SetResult(null);
                }
                catch (Exception exception)
                {
                    taskCompletionSource.SetException(exception);
                }
            }

            // Because the delegate is async void, awaiting the dispatcher alone cannot observe the
            // loop finishing or failing.
            await _mainThreadDispatcher.ExecuteAsync(InitializeBackgroundTabs, DispatcherPriority.Low, cancellationToken);

            // Completes once every background tab is initialised, or rethrows the first tab's
            // exception.
            await taskCompletionSource.Task;
        }

        public override void Dispose()
        {
            // The watcher exists only if InitializeContexts ran, so it is checked for null.
            if (_symbolContextWatcher != null)
            {
                _symbolContextWatcher.ItemNotFound -= OnSymbolNotFound;
            }

            SymbolStatusMessageViewModel?.Dispose();
            // This ends the child scope opened in the constructor along with everything created in
            // it.
            _lifetimeScope.Dispose();
            _sizePersistenceService?.Dispose();
            base.Dispose();
        }
    }

    /// <summary>
    /// Describes the input for the page. Only DesiredTabKind has a default (Market); the other
    /// properties keep their type defaults until set.
    /// </summary>
    public class CreateOrderViewModelParameters : TabbedViewModelInitParameters<CreateOrderTabKind>
    {
        public CreateOrderViewModelParameters()
        {
            DesiredTabKind = CreateOrderTabKind.Market;
        }

        public TradeSide TradeSide { get; set; }
        /// <summary>
        /// Names the symbol the page's symbol context and its watcher are created for.
        /// </summary>
        public string SymbolName { get; set; }
        public AfterPlaceOrderNavigationAction? AfterPlaceOrderNavigationAction { get; set; }
        /// <summary>
        /// Wrapped in an EntryPrice even when it is null.
        /// </summary>
        public decimal? EntryPrice { get; set; }
        /// <summary>
        /// When null, the size falls back to the symbol's default size.
        /// </summary>
        public Common.Domain.Sizes.Size Size { get; set; }
    }
}
