/*
 * Tabbed page for one symbol. It opens a child lifetime scope, builds the symbol context and its
 * watchers inside that scope, then resolves the status message, symbol selector and tabs from the
 * same scope. Initialization is asynchronous and runs in a fixed order: base initialization,
 * symbol context, then the child view models, and the tabs last. If the watched symbol disappears,
 * the page closes itself. Dispose releases the child view models and tabs before disposing the
 * scope that created them.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Context;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Main.ActionButton;
using Mobile.ViewModels.Main.FluidOnBoardingRibbon;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Performance;
using Mobile.ViewModels.SymbolSelector;
using Mobile.ViewModels.Tabs;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    [Export(InstanceKind.PerDependency, typeof(ISymbolOverviewViewModel), typeof(SymbolOverviewViewModel))]
    public class SymbolOverviewViewModel : TabbedPageViewModel<SymbolOverviewViewModelParameters, SymbolOverviewTabs>, ISymbolOverviewViewModel
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("SymbolOverviewViewModel");

        private readonly ILifetimeScope _lifetimeScope;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Null until InitializeAsync has created the context, which is why Dispose checks it
        /// before unsubscribing.
        /// </summary>
        private IRepositoryContextWatcher<Common.Domain.Symbols.ISymbol> _symbolContextWatcher;
        private ISymbolOverviewTabsProvider _symbolOverviewTabsProvider;

        public event Action SymbolContextChanged;

        public SymbolOverviewViewModel(
            ILifetimeScope lifetimeScope,
            INavigationService navigationService,
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            ISymbolOverviewIsWarmupNeededObserver isWarmupNeededObserver,
            IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
            ITutorialAvailabilityValueSource tutorialAvailabilityValueSource,
            ISymbolOverviewTabKindToViewModelTypeDictionary symbolOverviewTabKindToViewModelTypeDictionary,
            IScreenAnalyticService screenAnalyticService)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, fluidOnBoardingRibbonViewModelFactory, tutorialAvailabilityValueSource, screenAnalyticService)
        {
            // Setting this in the constructor marks the warmup as done as soon as a page instance
            // is built.
            isWarmupNeededObserver.IsWarmupNeeded = false;

            _navigationService = navigationService;
            // The child scope belongs to this page. Everything resolved from it below shares one
            // symbol context, and everything resolved from it is released in Dispose.
            _lifetimeScope = lifetimeScope.BeginLifetimeScope();
            TabKindToViewModelTypeDictionary = symbolOverviewTabKindToViewModelTypeDictionary.Create();
        }

        protected override System.Collections.Generic.Dictionary<SymbolOverviewTabs, Type> TabKindToViewModelTypeDictionary { get; }

        public ISymbolSelectorViewModel SymbolSelectorViewModel { get; private set; }

        public ISymbolStatusMessageForSymbolOverviewViewModel SymbolStatusMessageViewModel { get; private set; }
        public ISymbolContext SymbolContext { get; private set; }

        protected override async Task InitializeAsync(SymbolOverviewViewModelParameters parameters, IPublicCancellationToken cancellationToken)
        {
            using (SystemTrace.Measure())
            {
                await base.InitializeAsync(parameters, cancellationToken);

                using (SystemTrace.Measure("await CreateSymbolContextWithWatcherAsync"))
                {
                    // The symbol name comes from the navigation parameters. ISymbolContext is
                    // resolved only after this await completes, from the same child scope.
                    _symbolContextWatcher = await _lifetimeScope.CreateSymbolContextWithWatchersAsync(parameters.SymbolName, cancellationToken);
                    SymbolContext = _lifetimeScope.Resolve<ISymbolContext>();
                    SymbolContextChanged.Raise();
                }

                var symbolStatusMessageViewModelFactory = _lifetimeScope.Resolve<IFactory<ISymbolStatusMessageForSymbolOverviewViewModel>>();
                SymbolStatusMessageViewModel = symbolStatusMessageViewModelFactory.Create();
                // These properties have private setters that do not notify, so each assignment is
                // followed by an explicit property-changed raise for bindings.
                RaisePropertyChanged(nameof(SymbolStatusMessageViewModel));

                SymbolSelectorViewModel = _lifetimeScope.Resolve<IFactory<ISymbolSelectorViewModel>>().Create();
                RaisePropertyChanged(nameof(SymbolSelectorViewModel));

                // Subscribed only after the child view models exist. A missing symbol then closes
                // the page through the navigation service.
                _symbolContextWatcher.ItemNotFound += OnSymbolNotFound;

                InitializeTabs();
            }
        }

        private void InitializeTabs()
        {
            // This is resolved from the child scope, and the provider is per lifetime scope, so
            // this page gets its own set of tabs.
            _symbolOverviewTabsProvider = _lifetimeScope.Resolve<ISymbolOverviewTabsProvider>();
            var tabs = _symbolOverviewTabsProvider.Tabs;
            AddTabs(tabs);

            // Single() throws unless exactly one tab implements the main-tab base interface. Cards
            // are initialized only after AddTabs.
            tabs.OfType<ISymbolOverviewMainTabViewModelBase>().Single().InitializeCards();
        }

        private void OnSymbolNotFound()
        {
            _navigationService.Close(this);
        }

        /// <summary>
        /// Dispose can run before initialization has finished, so every child is checked for null.
        /// The lifetime scope is disposed only after the objects resolved from it.
        /// </summary>
        public override void Dispose()
        {
            _logger.Info($"Dispose {nameof(SymbolOverviewViewModel)}. HashCode: {GetHashCode()}");
            if (_symbolContextWatcher != null)
            {
                _symbolContextWatcher.ItemNotFound -= OnSymbolNotFound;
            }

            SymbolStatusMessageViewModel?.Dispose();
            SymbolSelectorViewModel?.Dispose();

            _symbolOverviewTabsProvider?.Dispose();

            _logger.Info("Dispose SymbolOverviewViewModel. Start lifetimeScope disposing");
            _lifetimeScope.Dispose();
            base.Dispose();
        }
    }
}
