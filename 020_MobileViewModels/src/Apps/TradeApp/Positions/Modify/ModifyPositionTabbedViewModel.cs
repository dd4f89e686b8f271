/*
 * Tabbed screen for a single open position, opened with a position id and a symbol name. It owns a
 * child lifetime scope. InitializeAsync first creates watched symbol and position contexts in that
 * scope and registers the position's symbol, size and trade side as contexts. It then creates the
 * position context view model, builds the title and adds the tabs, whose view models resolve those
 * contexts. If either context cannot be created, or a watcher later reports its item missing, the
 * screen closes itself. Dispose releases the title field and the scope, and unhooks the watcher
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Async;
using Mobile.Domain.Context;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Main.FluidOnBoardingRibbon;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Tabs;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.Validation;
using MvvmCross.Core.ViewModels;
using Mobile.LocalizedStrings;
using Common.Domain;
using Common.Domain.Sizes;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading.Positions;
using Common.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify
{
    [Export(InstanceKind.PerDependency, "ModifyPosition", typeof(ModifyPositionTabbedViewModel))]
    public class ModifyPositionTabbedViewModel :
        TabbedPageViewModel<ModifyPositionTabbedViewModelParameters, ModifyPositionTabs>,
        IModifyPositionTabbedViewModel
    {
        private readonly ILifetimeScope _lifetimeScope;
        private readonly INavigationService _navigationService;
        private readonly IMobileThreadSafeField<string> _title;
        private IRepositoryContextWatcher<IPosition> _contextWatcher;
        private IPositionContextViewModel _positionViewModel;
        private IRepositoryContextWatcher<Common.Domain.Symbols.ISymbol> _symbolContextWatcher;
        private IUISizeValueContextService _uiSizeValueContextService;

        public ModifyPositionTabbedViewModel(
            ILifetimeScope parentLifetimeScope,
            INavigationService navigationService,
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
            ITutorialAvailabilityValueSource tutorialAvailabilityValueSource,
            IScreenAnalyticService screenAnalyticService) :
            base(
                mainThreadDispatcher,
                privateCancellationTokenFactory,
                fluidOnBoardingRibbonViewModelFactory,
                tutorialAvailabilityValueSource,
                screenAnalyticService)
        {
            _navigationService = navigationService;

            // The screen gets its own child scope, so per-lifetime-scope services such as
            // UISizeValueContextService get one instance per screen. These services, and the
            // contexts registered later, are released when Dispose disposes this scope.
            _lifetimeScope = parentLifetimeScope.BeginLifetimeScope();

            _title = MobileThreadSafeFields.CreateMutable<string>(this);
        }

        /// <summary>
        /// Maps each tab kind to the interface resolved for that tab's view model. A new dictionary
        /// is built on every access.
        /// </summary>
        protected override Dictionary<ModifyPositionTabs, Type> TabKindToViewModelTypeDictionary =>
            new Dictionary<ModifyPositionTabs, Type>
            {
                {ModifyPositionTabs.Modify, typeof(IModifyPositionMainTabViewModel)},
                {ModifyPositionTabs.Protect, typeof(IModifyPositionProtectTabViewModel)},
                {ModifyPositionTabs.Chart, typeof(IModifyPositionChartTabViewModel)},
                {ModifyPositionTabs.Details, typeof(IModifyPositionDetailsTabViewModel)}
            };

        /// <summary>
        /// This reads through the watcher's context, so it fails with a null reference if used
        /// before InitializeContexts has assigned _contextWatcher.
        /// </summary>
        private IPosition Position => _contextWatcher.Context.Value;

        public override string Title => _title.Get();

        public IPositionContextViewModel PositionViewModel
        {
            get => _positionViewModel;
            // Assigning the same instance again raises no PropertyChanged.
            private set
            {
                if (ReferenceEquals(value, _positionViewModel))
                {
                    return;
                }

                _positionViewModel = value;
                RaisePropertyChanged(nameof(PositionViewModel));
            }
        }

        private void CloseScreen()
        {
            _navigationService.Close(this);
        }

        protected override async Task InitializeAsync(ModifyPositionTabbedViewModelParameters parameters, IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(parameters, cancellationToken);

            _lifetimeScope.CreateAndInitializeCloseScreenService(this);

            // Contexts must exist before the position view model and the tabs are created, because
            // those are resolved from this scope and import the contexts. On failure the screen
            // closes and stops here, so neither the title nor the tabs are set.
            if (!await InitializeContexts(parameters, cancellationToken))
            {
                CloseScreen();
                return;
            }
            
            PositionViewModel = _lifetimeScope.Create<IFactory<IPositionContextViewModel>>().Create();

            SetTitle();
            InitializeTabs();
        }

        private void SetTitle()
        {
            // The title combines the position id, the symbol name and the size expressed in the
            // user's chosen size kind, which _uiSizeValueContextService gives.
            string title = string.Format(
                MobileStrings.PID0_1_2,
                Position.Id,
                Position.SymbolName,
                _uiSizeValueContextService.Value);
            _title.Set(
                title,
                nameof(Title));
        }

        private void InitializeTabs()
        {
            IModifyPositionTabProvider tabProvider = _lifetimeScope.Resolve<IModifyPositionTabProvider>();

            AddTabs(tabProvider.Tabs);
        }

        /// <summary>
        /// Returns false as soon as either context cannot be created. If only the position fails,
        /// the symbol watcher has already been assigned and hooked, and Dispose covers that case
        /// through its null checks.
        /// </summary>
        private async Task<bool> InitializeContexts(ModifyPositionTabbedViewModelParameters parameters, IPublicCancellationToken cancellationToken)
        {
            var contextWatchersFactory = _lifetimeScope.Resolve<IContextWatchersFactory>();

            var symbolContextCreationResult = await contextWatchersFactory.CreateSymbolContextWithWatcherAsync(parameters.SymbolName, cancellationToken);

            if (!symbolContextCreationResult.Success)
            {
                return false;
            }

            _symbolContextWatcher = symbolContextCreationResult.Result;

            _symbolContextWatcher.ItemNotFound += OnSymbolNotFound;


            var contextCreationResult = await contextWatchersFactory.CreateContextWithWatcherAsync<IPosition>(parameters.PositionId, cancellationToken);

            if (!contextCreationResult.Success)
            {
                return false;
            }

            _contextWatcher = contextCreationResult.Result;

            _contextWatcher.ItemNotFound += OnPositionNotFound;

            IPosition position = _contextWatcher.Context.Value;
            // The position's symbol, size and side are registered as contexts in this scope. Tab
            // view models created afterwards, such as the chart tab that reads IContext<ISymbol>,
            // take their values from here.
            _lifetimeScope.Create<Common.Domain.Symbols.ISymbol, IContext<Common.Domain.Symbols.ISymbol>>(position.Symbol);

            // The size context must be registered before the next step resolves
            // IUISizeValueContextService, because that service's constructor imports ISizeContext.
            _lifetimeScope.Create<Size, ISizeContext>(position.Size);
            _lifetimeScope.Create<TradeSide, IContext<TradeSide>>(position.TradeSide);

            _uiSizeValueContextService = _lifetimeScope.Resolve<IUISizeValueContextService>();

            return true;
        }

        private void OnSymbolNotFound()
        {
            CloseScreen();
        }

        private void OnPositionNotFound()
        {
            CloseScreen();
        }

        /// <summary>
        /// The scope is disposed whether or not initialization ran. The ItemNotFound handlers are
        /// removed only once the base reports IsInitialized, and the null checks allow for an
        /// initialization that stopped after one watcher was created.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            _title.Dispose();

            _lifetimeScope.Dispose();

            if (!IsInitialized)
            {
                return;
            }

            if (_symbolContextWatcher != null)
            {
                _symbolContextWatcher.ItemNotFound -= OnSymbolNotFound;
            }

            if (_contextWatcher != null)
            {
                _contextWatcher.ItemNotFound -= OnPositionNotFound;
            }
        }
    }
}
