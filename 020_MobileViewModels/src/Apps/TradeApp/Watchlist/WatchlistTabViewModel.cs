/*
 * Builds the watchlist tab, which supplies its title, analytics screen id, toolbar items, a
 * create-order action button, the symbol list and the header. The list and header are created only
 * after the main application signals that it has initialized, and all properties are then raised
 * again so that bindings pick them up. Header and footer are hidden during the list-of-symbols and
 * closer-look-at-symbol tutorial states, and they are recalculated when the tutorial step changes.
 * Dispose can run only once; a second call is reported through the dev-fail service.
 */
using Core.Connection.Protobuf.Server;
using Core.Framework.Extension.Application;
using Core.Container.Attributes;
using Core.Container;
using Mobile.LocalizedStrings;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates.ListOfSymbols;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Main.ActionButton;
using Mobile.ViewModels.Tutorial;
using System;
using Core.Framework.Extension;
using Common.ViewModels.Threading;
using Common.Domain.ValueSources;
using System.Collections.Generic;
using Common.ViewModels;
using Mobile.Domain.Application;
using Common.Domain.User;
using Mobile.ViewModels.TabToolbarItems;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Positions.ParametersFactory;
using TutorialStates = Mobile.Domain.Tutorial.StateMachine.TutorialStates;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    [Export(InstanceKind.PerDependency, typeof(IWatchlistTabViewModel), typeof(WatchlistTabViewModel))]
    public sealed class WatchlistTabViewModel : TabOrScreenViewModel, IWatchlistTabViewModel
    {
        private readonly IDevFailService _devFailService;
        private readonly IMainApplicationInitializedSignalService _mainApplicationInitializedSignalService;
        private readonly ICalculatedField<bool> _showHeaderAndFooter;
        private readonly IFactory<IWatchlistSymbolListViewModel> _symbolListFactory;
        private readonly IWatchlistTabViewModelToolbarItemsProvider _toolbarItemsProvider;
        private readonly IEagerValueSource<ITutorialState> _tutorialCurrentStepValueSource;
        private readonly IFactory<IWatchlistHeaderViewModel> _watchlistHeaderFactory;
        private bool _isDisposed;

        public WatchlistTabViewModel(IDevFailService devFailService,
            IMainApplicationInitializedSignalService mainApplicationInitializedSignalService,
            IFactory<IWatchlistSymbolListViewModel> symbolListFactory,
            IFactory<IWatchlistHeaderViewModel> watchlistHeaderFactory,
            IFactory<IWatchlistTabViewModelToolbarItemsProvider> toolbarItemsProviderFactory,
            ITutorialCurrentStepValueSource tutorialCurrentStepValueSource,
            ICreateOrderActionButtonCommandFactory createOrderActionButtonCommandFactory)
        {
            _devFailService = devFailService;
            _mainApplicationInitializedSignalService = mainApplicationInitializedSignalService;
            _symbolListFactory = symbolListFactory;
            _watchlistHeaderFactory = watchlistHeaderFactory;
            _toolbarItemsProvider = toolbarItemsProviderFactory.Create();

            // The tutorial steps this tab can take part in.
            SupportedSteps = new[] { TutorialStep.Start, TutorialStep.ListOfSymbols, TutorialStep.CloserLookAtSymbol };
            // The action button opens a market order without a preselected symbol.
            ActionButtonCommand = createOrderActionButtonCommandFactory.Create(new NotSpecifiedSymbolMarketOrderParametersFactory());

            // The eager wrapper is owned by this tab and is disposed in Dispose.
            _tutorialCurrentStepValueSource = tutorialCurrentStepValueSource.AsEager();
            _showHeaderAndFooter = this.CreateCalculatedField(nameof(ShowHeaderAndFooter), CalculateShowHeaderAndFooter);
            _tutorialCurrentStepValueSource.Invalidated += OnTutorialCurrentStepValueSourceInvalidated;

            // Runs without being awaited, so the constructor returns while WatchlistSymbolList and
            // HeaderViewModel are still null.
            InitializePrivate();
        }

        public string AnalyticScreenId => "Watchlist";
        public IWatchlistSymbolListViewModel WatchlistSymbolList { get; private set; }
        public IWatchlistHeaderViewModel HeaderViewModel { get; private set; }
        public bool ShowHeaderAndFooter => _showHeaderAndFooter.Value;
        public ActionButtonCommand ActionButtonCommand { get; }
        public string Title => MobileStrings.Watchlists;
        public string TabInfoMessage => null;
        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection => _toolbarItemsProvider.TabToolbarItemViewModelCollection;
        public IEnumerable<TutorialStep> SupportedSteps { get; }

        /// <summary>
        /// Waits for application initialization, then creates the list and header and raises every
        /// property, because bindings may already have read the null values.
        /// </summary>
        private async void InitializePrivate()
        {
            await _mainApplicationInitializedSignalService.Initialized;
            WatchlistSymbolList = _symbolListFactory.Create();
            HeaderViewModel = _watchlistHeaderFactory.Create();
            this.RaiseAllPropertiesChanged();
        }

        private void OnTutorialCurrentStepValueSourceInvalidated()
        {
            _showHeaderAndFooter.Refresh();
        }

        /// <summary>
        /// A repeated call is reported and returns without disposing anything again. The list and
        /// header are null-checked because disposal may happen before initialization has finished.
        /// </summary>
        public void Dispose()
        {
            if (_isDisposed)
            {
                _devFailService.FailIfNeeded("Double dispose is prohibited For watchlist tab view model");
                return;
            }
            _isDisposed = true;
            _tutorialCurrentStepValueSource.Invalidated -= OnTutorialCurrentStepValueSourceInvalidated;
            _tutorialCurrentStepValueSource.Dispose();
            ActionButtonCommand.Dispose();
            WatchlistSymbolList?.Dispose();
            HeaderViewModel?.Dispose();
            _toolbarItemsProvider.Dispose();
        }

        /// <summary>
        /// False in either the list-of-symbols or the closer-look-at-symbol tutorial state, and
        /// true in any other state, including null.
        /// </summary>
        private bool CalculateShowHeaderAndFooter() => !(_tutorialCurrentStepValueSource.Value is IListOfSymbolsTutorialState) && !(_tutorialCurrentStepValueSource.Value is TutorialStates.ICloserLookAtSymbolTutorialState);
    }
}
