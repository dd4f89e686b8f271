/*
 * Drives the protect tab of the modify-position screen. It seeds the stop-loss and take-profit
 * child view models from the current position, compares the user's edits against the position, and
 * on confirmation sends a modify command and closes the screen. Connection readiness, child
 * property changes, validation errors and symbol updates all route to one refresh, which
 * re-evaluates CanModify for both the command and the sticky button. Position changes re-raise
 * every property and reload the children from the position. A companion provider builds the
 * screen's four tabs, registers them, and unregisters and disposes them on disposal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Equality;
using Common.Domain.Protection;
using Common.Domain.Symbols;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Modify;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Protection;
using Common.ViewModels.Orders.Factories;
using Common.ViewModels.Orders.Modify.Position;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Context;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Navigation.Registry;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.TabToolbarItems;
using Mobile.ViewModels.Tabs;
using Mobile.ViewModels.Validation;
using Action = System.Action;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    [Export(InstanceKind.PerLifetimeScope, "ModifyPosition", typeof(IModifyPositionProtectTabViewModel))]
    public class ModifyPositionProtectTabViewModel
        : ViewModelWithPropagatedValidation, IModifyPositionProtectTabViewModel
    {
        private readonly IAnalyticService _analyticService;
        private readonly IPrivateCancellationToken _cancellationToken;
        private readonly IServerConnectionStatusProvider _connectionStatusProvider;
        private readonly ILifeTimeScopeCloseScreenService _lifeTimeScopeCloseScreenService;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IOrderCommandFactory _orderCommandFactory;
        private readonly IPositionContext _positionContext;
        /// <summary>
        /// Backs StickyButtonState; recomputed only when RaiseModifyCommandAndStickyButtonState
        /// calls Refresh.
        /// </summary>
        private readonly ICalculatedField<StickyButtonState> _stickyButtonStateField;
        private readonly ISymbolContext _symbolContext;
        /// <summary>
        /// Read once from the trade-side context and used only in the analytics event sent by
        /// Modify.
        /// </summary>
        private readonly TradeSide _tradeSide;
        private readonly ITradingCommandService _tradingCommandService;

        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } =
            new List<IToolbarItemViewModel>();

        public ModifyPositionProtectTabViewModel(
            IPositionContext positionContext,
            IContext<TradeSide> tradeSideContext,
            ISymbolInfoViewModelPerLifetimeScope symbolInfoViewModel,
            ITradingCommandService tradingCommandService,
            ILifeTimeScopeCloseScreenService lifeTimeScopeCloseScreenService,
            IServerConnectionStatusProvider connectionStatusProvider,
            Core.Container.IFactory<ISymbolContext, IContext<TradeSide>, IModifyPositionStopLossViewModel>
                stopLossViewModelFactory,
            Core.Container.
                IFactory<ISymbolContext, IContext<TradeSide>, IModifyPositionTakeProfitViewModel>
                takeProfitViewModelFactory,
            IOrderCommandFactory orderCommandFactory,
            IMainThreadDispatcher mainThreadDispatcher,
            ISymbolContext symbolContext,
            IPrivateCancellationTokenFactory cancellationTokenFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IAnalyticService analyticService)
        {
            _positionContext = positionContext;
            SymbolInfoViewModel = symbolInfoViewModel;
            _tradingCommandService = tradingCommandService;
            _lifeTimeScopeCloseScreenService = lifeTimeScopeCloseScreenService;
            _connectionStatusProvider = connectionStatusProvider;
            _orderCommandFactory = orderCommandFactory;
            _mainThreadDispatcher = mainThreadDispatcher;
            _symbolContext = symbolContext;
            _analyticService = analyticService;

            // Both children get the same symbol and trade-side contexts as this view model.
            StopLossViewModel = stopLossViewModelFactory.Create(_symbolContext, tradeSideContext);
            TakeProfitViewModel = takeProfitViewModelFactory.Create(_symbolContext, tradeSideContext);
            // CanModify is the command's executability predicate, so the command and the sticky
            // button share the same rule.
            ModifyCommand = mobileRelayCommandFactory.Create(Modify, CanModify, true);

            // Created before the child view models' handlers are subscribed: a change they raised
            // while being created may reach OnProtectionPropertyChanged on the UI thread while
            // this constructor still runs on the main thread, and the handler reads the token.
            _cancellationToken = cancellationTokenFactory.Create();

            // Every handler attached here is detached in Dispose.
            _connectionStatusProvider.IsReadyChanged += OnConnectionIsReadyChanged;
            ((INotifyPropertyChanged)StopLossViewModel).PropertyChanged += OnProtectionPropertyChanged;
            ((INotifyPropertyChanged)TakeProfitViewModel).PropertyChanged += OnProtectionPropertyChanged;
            _positionContext.ValueChanged += PositionChanged;
            _positionContext.PositionUpdated += PositionChanged;
            CurrentSymbolModel.Updated += CurrentSymbolModelOnUpdated;

            _tradeSide = tradeSideContext.Value;
            _stickyButtonStateField = this.CreateCalculatedField(nameof(StickyButtonState), CalculateStickyButtonState);

            AddChildrenForValidation(StopLossViewModel, TakeProfitViewModel);
            // Runs after the handlers are attached, so the values it pushes into the children
            // raise PropertyChanged, which queues a first refresh of the command state.
            LoadProtections();
        }

        private IPosition Position => _positionContext.Value;
        /// <summary>
        /// Only the enabled flag and the price are compared for take profit.
        /// </summary>
        private bool IsTakeProfitChanged => IsProtectionChanged(Position.TakeProfit, TakeProfitViewModel);

        /// <summary>
        /// When the position already has a stop loss, the guaranteed, trailing and trigger-method
        /// settings also count as changes. For example, with a stop at 1.2000, ticking trailing
        /// without touching the price gives true.
        /// </summary>
        private bool IsStopLossChanged =>
            IsProtectionChanged(Position.StopLoss, StopLossViewModel) ||
            (Position.StopLoss.HasValue &&
             (Position.IsGuaranteedStopLoss != StopLossViewModel.IsGuaranteedStopLoss ||
              Position.IsStopLossTrailing != StopLossViewModel.IsTrailingStopLoss ||
              Position.StopLossTriggerMethod != StopLossViewModel.SelectedTriggerMethod.Value));

        private ISymbol CurrentSymbolModel => _symbolContext.Value;

        public StickyButtonState StickyButtonState => _stickyButtonStateField.Value;
        public IMobileCommand ModifyCommand { get; }
        public IModifyPositionStopLossViewModel StopLossViewModel { get; }
        public IModifyPositionTakeProfitViewModel TakeProfitViewModel { get; }

        public string AnalyticScreenId => "ModifyPositionProtect";
        public string Title => MobileStrings.Protect;
        public ISymbolInfoViewModelPerLifetimeScope SymbolInfoViewModel { get; }

        public decimal EntryPrice => Position.EntryPrice;

        public string TabInfoMessage => null;

        /// <summary>
        /// Disabled exactly when CanModify is false; there is no third state.
        /// </summary>
        private StickyButtonState CalculateStickyButtonState()
        {
            if (!CanModify())
                return StickyButtonState.Disabled;

            return StickyButtonState.Enabled;
        }

        private void CurrentSymbolModelOnUpdated()
        {
            RaiseModifyCommandAndStickyButtonState();
        }

        /// <summary>
        /// Does not refresh directly; it queues the refresh on the main-thread dispatcher at Middle
        /// priority. The public token is cancelled in Dispose, so refreshes still queued at that
        /// point are dropped.
        /// </summary>
        private void OnProtectionPropertyChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            _mainThreadDispatcher.ExecuteAsync(RaiseModifyCommandAndStickyButtonState, DispatcherPriority.Middle,
                _cancellationToken.PublicToken);
        }

        /// <summary>
        /// Copies the position's protections into the children. The trigger method is set only when
        /// the position has one, and First throws if OrderTriggerMethods.All has no entry with that
        /// value.
        /// </summary>
        private void LoadProtections()
        {
            if (Position.StopLoss.HasValue)
            {
                StopLossViewModel.IsEnabled = true;
                StopLossViewModel.Price = Position.StopLoss.Value;
                if (Position.StopLossTriggerMethod.HasValue)
                    StopLossViewModel.SelectedTriggerMethod = OrderTriggerMethods.All.First(m =>
                        m.Value == Position.StopLossTriggerMethod.Value);
                StopLossViewModel.IsGuaranteedStopLoss = Position.IsGuaranteedStopLoss;
                StopLossViewModel.IsTrailingStopLoss = Position.IsStopLossTrailing;
            }
            else
            {
                // A disabled child keeps its old Price, which IsProtectionChanged ignores while
                // IsEnabled is false.
                StopLossViewModel.IsEnabled = false;
            }

            if (Position.TakeProfit.HasValue)
            {
                TakeProfitViewModel.IsEnabled = true;
                TakeProfitViewModel.Price = Position.TakeProfit.Value;
            }
            else
            {
                TakeProfitViewModel.IsEnabled = false;
            }
        }

        private void OnConnectionIsReadyChanged()
        {
            RaiseModifyCommandAndStickyButtonState();
        }

        /// <summary>
        /// The command's CanExecute and the sticky button state both derive from CanModify, so they
        /// are refreshed together.
        /// </summary>
        private void RaiseModifyCommandAndStickyButtonState()
        {
            ModifyCommand.RaiseCanExecuteChanged();
            _stickyButtonStateField.Refresh();
        }

        /// <summary>
        /// Validation errors change HasErrors, which CanModify reads.
        /// </summary>
        protected override void OnErrorsChanged()
        {
            base.OnErrorsChanged();
            RaiseModifyCommandAndStickyButtonState();
        }

        /// <summary>
        /// All four conditions must hold: a ready connection, no errors, at least one protection
        /// differing from the position, and a symbol not in CloseOnly mode. A valid edit on a
        /// CloseOnly symbol still disables the button.
        /// </summary>
        private bool CanModify()
        {
            return _connectionStatusProvider.IsReady && !HasErrors && (IsStopLossChanged || IsTakeProfitChanged) &&
                   CurrentSymbolModel.TradingMode != TradingMode.CloseOnly;
        }

        /// <summary>
        /// Counts a change when the enabled flag differs from whether the position has a value, or
        /// when both have one and the prices differ. Traces: null with disabled gives false; 1.10
        /// with enabled 1.10 gives false; 1.10 with enabled 1.20 gives true; null with enabled
        /// gives true.
        /// </summary>
        private bool IsProtectionChanged(decimal? oldProtection, IModifyPositionProtectionViewModel protectionViewModel)
        {
            if (oldProtection.HasValue != protectionViewModel.IsEnabled)
                return true;
            if (oldProtection.HasValue)
                return oldProtection != protectionViewModel.Price;

            return false;
        }

        /// <summary>
        /// Reloading overwrites any unsaved edits in the children with the position's current
        /// values.
        /// </summary>
        private void PositionChanged()
        {
            RaiseAllPropertiesChanged();
            LoadProtections();
        }

        /// <summary>
        /// The command factory receives the position plus the UI protections, with null meaning a
        /// protection is off. Analytics is tracked only when the built command reports a stop-loss
        /// or take-profit change. The screen closes as soon as the execute call returns.
        /// </summary>
        private void Modify()
        {
            var stopLoss = GetStopLossProtection();
            var takeProfit = GetTakeProfitProtection();
            var modifyCommand = _orderCommandFactory.ModifyPositionCommand(Position, stopLoss, takeProfit);
            _tradingCommandService.ExecuteCommandWithNotification(modifyCommand);

            if (modifyCommand.IsStopLossChanged || modifyCommand.IsTakeProfitChanged)
                _analyticService.Track(new ProtectionAddedEvent("modifyPosition", _tradeSide,
                    StopLossViewModel.IsEnabled, TakeProfitViewModel.IsEnabled));

            _lifeTimeScopeCloseScreenService.Close();
        }

        /// <summary>
        /// Null when the stop loss is disabled; otherwise built from price, trigger method,
        /// trailing and guaranteed flags.
        /// </summary>
        private AbsoluteStopLoss GetStopLossProtection()
        {
            if (!StopLossViewModel.IsEnabled)
                return null;
            return AbsoluteStopLoss.TryCreate(StopLossViewModel.Price, StopLossViewModel.SelectedTriggerMethod.Value, StopLossViewModel.IsTrailingStopLoss, StopLossViewModel.IsGuaranteedStopLoss);
        }

        private decimal? GetTakeProfitProtection()
        {
            // Null means the take profit is off.
            return TakeProfitViewModel.IsEnabled ? TakeProfitViewModel.Price : default(decimal?);
        }

        /// <summary>
        /// Handlers are detached first and the token is cancelled next, so no new or queued refresh
        /// touches the command or children, which are disposed after it. The base class is disposed
        /// last.
        /// </summary>
        public override void Dispose()
        {
            _connectionStatusProvider.IsReadyChanged -= OnConnectionIsReadyChanged;
            ((INotifyPropertyChanged)StopLossViewModel).PropertyChanged -= OnProtectionPropertyChanged;
            ((INotifyPropertyChanged)TakeProfitViewModel).PropertyChanged -= OnProtectionPropertyChanged;
            _positionContext.ValueChanged -= PositionChanged;
            _positionContext.PositionUpdated -= PositionChanged;
            CurrentSymbolModel.Updated -= CurrentSymbolModelOnUpdated;

            _cancellationToken.Cancel();
            ModifyCommand.Dispose();
            StopLossViewModel.Dispose();
            TakeProfitViewModel.Dispose();
            base.Dispose();
        }
    }

    /// <summary>
    /// One instance per dependency; each instance creates its own set of tab view models and owns
    /// them until Dispose.
    /// </summary>
    [Export(InstanceKind.PerDependency, "ModifyPosition", typeof(IModifyPositionTabProvider))]
    public class ModifyPositionTabProvider : IModifyPositionTabProvider, IDisposable
    {
        private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;

        public ModifyPositionTabProvider(IActiveTabViewModelRegistry activeTabViewModelRegistry,
            Core.Container.IFactory<IModifyPositionMainTabViewModel> mainTabViewModelFactory,
            Core.Container.IFactory<IModifyPositionProtectTabViewModel> protectTabViewModelFactory,
            Core.Container.IFactory<IModifyPositionDetailsTabViewModel> detailsTabViewModelFactory,
            Core.Container.IFactory<IModifyPositionChartTabViewModel> chartTabViewModelFactory)
        {
            _activeTabViewModelRegistry = activeTabViewModelRegistry;

            // The array puts chart before details, although the constructor receives the details
            // factory first.
            Tabs = new ITabViewModel[]
            {
                mainTabViewModelFactory.Create(),
                protectTabViewModelFactory.Create(),
                chartTabViewModelFactory.Create(),
                detailsTabViewModelFactory.Create()
            };

            // Registered together here and released together in Dispose, which unregisters and
            // disposes the same array.
            _activeTabViewModelRegistry.RegisterAll(Tabs);
        }

        public ITabViewModel[] Tabs { get; }

        public void Dispose()
        {
            _activeTabViewModelRegistry.UnregisterAndDisposeAll(Tabs);
        }
    }
}
