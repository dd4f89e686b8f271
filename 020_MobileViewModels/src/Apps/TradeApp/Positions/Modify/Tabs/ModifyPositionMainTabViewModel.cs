/*
 * Drives the main tab of a screen that modifies an open position. The tab keeps the position,
 * size, trade side and symbol in sync, derives a modify action from them, and uses that action to
 * set the modify message, the sticky button texts, the sticky button state and whether the modify
 * command can run. One execution context is shared with the double, reverse and close commands.
 * Both validation errors and an issued modify change its permission flag. Any trade command the
 * service reports as executed closes the screen. Dispose undoes every event subscription made in
 * the constructor.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using Core.Container.Attributes;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Trading;
using Common.Domain.Trading.Positions.Modification;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Parameters;
using Common.ViewModels.Orders.Modify.Position;
using Common.ViewModels.Threading;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Context;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.TabToolbarItems;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.Validation;
using Common.Domain.Analytic;
using Core.Container;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
  /// <summary>
  /// The instance is registered under the "ModifyPosition" key as an
  /// IModifyPositionMainTabViewModel. It owns its commands, its size view model and its market
  /// depth subscription, and disposes them in Dispose.
  /// </summary>
  [Export(InstanceKind.PerDependency, "ModifyPosition", typeof(IModifyPositionMainTabViewModel))]
  public sealed class ModifyPositionMainTabViewModel :
    ViewModelWithPropagatedValidation,
    IModifyPositionMainTabViewModel
  {
    /// <summary>
    /// This one execution context is handed to the double, reverse and close command factories and
    /// is read by CanTrade. Clearing IsExecutionAllowed therefore also gates the modify command.
    /// </summary>
    private readonly PositionCommandExecutionContext _commandExecutionContext;

    /// <summary>
    /// Thread-safe backing store for Direction. It starts at the trade side context's value and is
    /// created with OnModifyPosition as its callback.
    /// </summary>
    private readonly IMobileThreadSafeField<Common.Domain.TradeSide> _direction;

    private readonly ILifeTimeScopeCloseScreenService _lifeTimeScopeCloseScreenService;

    private readonly IMarketDepthSubscriptionStrategy _marketDepthSubscriptionStrategy;

    private readonly IModifyPositionActionService _modifyPositionActionService;

    private readonly IModifyPositionStateProvider _modifyPositionStateProvider;

    private readonly IPositionContext _positionContext;

    private readonly IQuickTradeCheckToleranceSettingsService _quickTradeCheckToleranceSettingsService;

    private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;

    private readonly ISizeContext _sizeContext;

    private readonly ICalculatedField<StickyButtonState> _stickyButtonStateField;

    private readonly IContext<Common.Domain.Symbols.ISymbol> _symbolContext;

    private readonly IContext<Common.Domain.TradeSide> _tradeSideContext;

    private readonly ITradingCommandService _tradingCommandService;

    /// <summary>
    /// True only while the current block on execution was put in place by OnErrorsChanged. Clearing
    /// errors then lifts only a block that errors caused, never the one set by Modify.
    /// </summary>
    private bool _executionBlockedByErrors;

    private IModifyAction _modifyAction;

    private string _modifyMessage;

    private string _stickyButtonSubtitle;

    private string _stickyButtonTitle;

    public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } =
      new List<IToolbarItemViewModel>();

    /// <summary>
    /// Stores the dependencies and builds the commands before any event is subscribed, because the
    /// handlers use the commands and the calculated field.
    /// </summary>
    public ModifyPositionMainTabViewModel(IPositionContext positionContext,
                                          IContext<Common.Domain.Symbols.ISymbol> symbolContext,
                                          ISizeContext sizeContext,
                                          IFactory<ISizeViewModelWithDescription> sizeViewModelWithDescriptionFactory,
                                          IContext<Common.Domain.TradeSide> tradeSideContext,
                                          ITradingCommandService tradingCommandService,
                                          ILifeTimeScopeCloseScreenService lifeTimeScopeCloseScreenService,
                                          IModifyPositionActionService modifyPositionActionService,
                                          IModifyPositionStateProvider modifyPositionStateProvider,
                                          IServerConnectionStatusProvider serverConnectionStatusProvider,
                                          ISymbolInfoViewModelPerLifetimeScope symbolInfoViewModel,
                                          IPositionContextViewModel positionContextViewModel,
                                          IQuickTradeCheckToleranceSettingsService quickTradeCheckToleranceSettingsService,
                                          IMarketDepthSubscriptionStrategy marketDepthSubscriptionStrategy,
                                          IPositionTradingCommandsFactory positionTradingCommandsFactory,
                                          IAnalyticService analyticService)
    {
      _commandExecutionContext = new PositionCommandExecutionContext();
      _positionContext = positionContext;
      _symbolContext = symbolContext;
      _sizeContext = sizeContext;
      _tradeSideContext = tradeSideContext;
      _tradingCommandService = tradingCommandService;
      _lifeTimeScopeCloseScreenService = lifeTimeScopeCloseScreenService;
      _modifyPositionActionService = modifyPositionActionService;
      _modifyPositionStateProvider = modifyPositionStateProvider;
      _serverConnectionStatusProvider = serverConnectionStatusProvider;
      _quickTradeCheckToleranceSettingsService = quickTradeCheckToleranceSettingsService;
      _marketDepthSubscriptionStrategy = marketDepthSubscriptionStrategy;
      // Direction must exist before UpdateModifyCommandAndRefreshStickyButtonState runs, because
      // the modify action is computed from it.
      _direction = MobileThreadSafeFields.CreateMutable(this, _tradeSideContext.Value, OnModifyPosition);
      SizeViewModelWithDescription = sizeViewModelWithDescriptionFactory.Create();
      SymbolInfoViewModel = symbolInfoViewModel;
      PositionViewModel = positionContextViewModel;
      // CanModify is the modify command's can-execute predicate. Every change that affects it is
      // followed by RaiseCanExecuteChanged so that bound buttons re-query it.
      ModifyCommand = new MobileRelayCommand(Modify, CanModify);
      // The quoted strings are passed as they stand to the factory along with the shared execution
      // context.
      DoubleCommand = positionTradingCommandsFactory.CreateDoublePositionCommand(Position, _commandExecutionContext, "modifyPositionWindow_Double");
      ReverseCommand = positionTradingCommandsFactory.CreateReversePositionCommand(Position, _commandExecutionContext, "modifyPositionWindow_Reverse");
      CloseCommand = positionTradingCommandsFactory.CreateClosePositionCommand(Position, _commandExecutionContext, "modifyPositionWindow_Close",
        VwapCalculationMode.LiveData);
      // The sticky button state is derived lazily by CalculateStickyButtonState. It only changes
      // when Refresh is called, which is why every handler refreshes it.
      _stickyButtonStateField = CalculatedFields.CreateCalculatedField(
        this, nameof(StickyButtonState), CalculateStickyButtonState);
      _tradingCommandService.CommandExecuted += OnTradeCommandExecuted;
      _positionContext.PositionUpdated += PositionUpdated;
      _sizeContext.ValueChanged += OnSizeChanged;
      _tradeSideContext.ValueChanged += OnTradeSideChanged;
      _serverConnectionStatusProvider.IsReadyChanged += ServerConnectionStatusProviderOnIsReadyChanged;
      _symbolContext.ValueChanged += SymbolContextOnValueChanged;
      // Computes the first modify action, message and titles, so the tab is consistent before any
      // context raises an event.
      UpdateModifyCommandAndRefreshStickyButtonState();
      analyticService.Track(new ModifyPositionOpenedEvent());
    }

    private Common.Domain.Trading.Positions.IPosition Position => _positionContext.Value;

    private Common.Domain.Sizes.Size Size => _sizeContext.Value;

    private Common.Domain.Symbols.ISymbol Symbol => _symbolContext.Value;

    public Common.Domain.TradeSide Direction
    {
      get { return _direction.Get(); }
      set { _direction.Set(value, nameof(Direction)); }
    }

    public string ModifyMessage
    {
      get { return _modifyMessage; }
      private set
      {
        // The equality check skips the change notification when the text has not changed. The same
        // pattern is used by the two title setters below.
        if (_modifyMessage == value) return;
        _modifyMessage = value;
        RaisePropertyChanged(nameof(ModifyMessage));
      }
    }

    public string StickyButtonTitle
    {
      get { return _stickyButtonTitle; }
      private set
      {
        if (_stickyButtonTitle == value) return;
        _stickyButtonTitle = value;
        RaisePropertyChanged(nameof(StickyButtonTitle));
      }
    }

    public string StickyButtonSubtitle
    {
      get { return _stickyButtonSubtitle; }
      private set
      {
        if (_stickyButtonSubtitle == value) return;
        _stickyButtonSubtitle = value;
        RaisePropertyChanged(nameof(StickyButtonSubtitle));
      }
    }

    public string AnalyticScreenId => "ModifyPosition";

    public string Title => MobileStrings.Modify;

    public ISymbolInfoViewModelPerLifetimeScope SymbolInfoViewModel { get; }

    public IPositionContextViewModel PositionViewModel { get; }

    public IMobileCommand ModifyCommand { get; }

    public IMobileCommand DoubleCommand { get; }

    public IMobileCommand ReverseCommand { get; }

    public IMobileCommand CloseCommand { get; }

    public ISizeViewModelWithDescription SizeViewModelWithDescription { get; }

    public string TabInfoMessage => null;

    public void OnActivated()
    {
      // Subscribes to the symbol current at activation time. SymbolContextOnValueChanged does not
      // resubscribe.
      _marketDepthSubscriptionStrategy.Subscribe(_symbolContext.Value);
    }

    public void OnDeactivated()
    {
      _marketDepthSubscriptionStrategy.Unsubscribe();
    }

    public StickyButtonState StickyButtonState => _stickyButtonStateField.Value;

    /// <summary>
    /// Connection readiness and the symbol's trading mode both feed CanTrade. These two handlers
    /// therefore refresh the button state and re-query the modify command.
    /// </summary>
    private void SymbolContextOnValueChanged()
    {
      _stickyButtonStateField.Refresh();
      ModifyCommand.RaiseCanExecuteChanged();
    }

    private void ServerConnectionStatusProviderOnIsReadyChanged()
    {
      _stickyButtonStateField.Refresh();
      ModifyCommand.RaiseCanExecuteChanged();
    }

    protected override void OnErrorsChanged()
    {
      base.OnErrorsChanged();
      // A validation error revokes execution permission, and it is granted back once the errors
      // clear, unless something else revoked it.
      if (HasErrors && _commandExecutionContext.IsExecutionAllowed)
      {
        _commandExecutionContext.IsExecutionAllowed = false;
        _executionBlockedByErrors = true;
      }
      else if (!HasErrors && _executionBlockedByErrors)
      {
        _executionBlockedByErrors = false;
        _commandExecutionContext.IsExecutionAllowed = true;
      }
      // Runs on every error change, not only when the permission flag changed, because HasErrors
      // itself appears in CanModify.
      ModifyCommand.RaiseCanExecuteChanged();
      RaiseCanExecuteChangedForCommands();
      _stickyButtonStateField.Refresh();
    }

    private StickyButtonState CalculateStickyButtonState()
    {
      // For example, with no errors, a ready connection and trading enabled, a LeaveSize action
      // still yields Disabled through CanModify.
      if (!CanModify())
        return StickyButtonState.Disabled;

      // Without a modify action, the state depends only on the direction.
      return _modifyAction != null
               ? _modifyPositionStateProvider.GetStickyButtonState(_modifyAction.ModifyActionType, Direction)
               : _modifyPositionStateProvider.GetStickyButtonState(Direction);
    }

    private bool CanModify()
    {
      // A null action passes this check: the null-conditional yields null, and null is not equal
      // to LeaveSize. Only an action of type LeaveSize blocks here.
      return CanTrade() && _modifyAction?.ModifyActionType != ModifyActionType.LeaveSize && !HasErrors;
    }

    private bool CanTrade()
    {
      // All three conditions must hold. The execution flag is cleared by Modify and by validation
      // errors, readiness comes from the connection provider, and a symbol whose trading mode is
      // FullyDisabled cannot trade.
      return _commandExecutionContext.IsExecutionAllowed
             && _serverConnectionStatusProvider.IsReady
             && _symbolContext.Value.TradingMode != Common.Domain.Symbols.TradingMode.FullyDisabled;
    }

    private void OnTradeSideChanged()
    {
      // Copies the new side into Direction before recomputing, because GetModifyAction reads
      // Direction.
      Direction = _tradeSideContext.Value;
      OnModifyPosition();
    }

    private void OnSizeChanged()
    {
      OnModifyPosition();
    }

    private void OnModifyPosition()
    {
      UpdateModifyCommandAndRefreshStickyButtonState();
      RaiseCanExecuteChangedForCommands();
    }

    private void UpdateModifyCommandAndRefreshStickyButtonState()
    {
      // Position, size and direction are re-read on every call, so the action always reflects the
      // latest values of all three.
      _modifyAction = _modifyPositionActionService.GetModifyAction(Position, Size, Direction);
      UpdateModifyMessageAndStickyButtonTitles();
      ModifyCommand.RaiseCanExecuteChanged();
      _stickyButtonStateField.Refresh();
    }

    private void RaiseCanExecuteChangedForCommands()
    {
      DoubleCommand.RaiseCanExecuteChanged();
      ReverseCommand.RaiseCanExecuteChanged();
      CloseCommand.RaiseCanExecuteChanged();
    }

    private void UpdateModifyMessageAndStickyButtonTitles()
    {
      // With no action, the earlier message and titles stay as they were rather than being
      // cleared.
      if (_modifyAction == null)
        return;

      ModifyMessage = _modifyPositionStateProvider.GetModifyMessage(_modifyAction.ModifyActionType, Position, Size, Direction, Symbol);
      StickyButtonTitle = _modifyPositionStateProvider.GetStickyButtonTitle(_modifyAction.ModifyActionType, Position, Size, Direction, Symbol);
      StickyButtonSubtitle = _modifyPositionStateProvider.GetStickyButtonSubtitle(_modifyAction.ModifyActionType, Position, Size, Direction, Symbol);
    }

    private void PositionUpdated()
    {
      OnModifyPosition();
      // After a position update every property is re-announced, because position-derived values
      // outside the fields set here may have changed.
      RaiseAllPropertiesChanged();
    }

    private void OnTradeCommandExecuted(ITradeCommand tradeCommand, TradeOperationResult tradeOperationResult)
    {
      // Fires for any command the service executes, since neither argument is checked. The screen
      // closes after the modify command is re-queried.
      ModifyCommand.RaiseCanExecuteChanged();
      _lifeTimeScopeCloseScreenService.Close();
    }

    private void Modify()
    {
      // Does nothing when no action was derived, even if the command was invoked.
      if (_modifyAction == null)
        return;

      var modifyActionParams = new ModifyActionParams(Position, Size, Direction, "modifyPositionWindow", VwapCalculationMode.LiveData)
      {
        CheckTolerance = _quickTradeCheckToleranceSettingsService.CheckTolerance
      };
      var command = _modifyAction.CreateCommand(modifyActionParams);
      // Clearing the flag before execution makes CanTrade false, so the modify command reports it
      // cannot run again. The flag is not set back here. Because _executionBlockedByErrors stays
      // false, clearing validation errors afterwards does not restore it either.
      _commandExecutionContext.IsExecutionAllowed = false;
      _tradingCommandService.ExecuteCommandWithNotification(command);
    }

    public override void Dispose()
    {
      // Each handler added in the constructor is removed here, so the long-lived contexts and
      // services no longer call into a disposed view model.
      _tradingCommandService.CommandExecuted -= OnTradeCommandExecuted;
      _positionContext.PositionUpdated -= PositionUpdated;
      _sizeContext.ValueChanged -= OnSizeChanged;
      _tradeSideContext.ValueChanged -= OnTradeSideChanged;
      _serverConnectionStatusProvider.IsReadyChanged -= ServerConnectionStatusProviderOnIsReadyChanged;
      _symbolContext.ValueChanged -= SymbolContextOnValueChanged;
      // The commands, the direction field, the size view model and the market depth strategy were
      // all created or owned here, so they are disposed before the base class.
      CloseCommand.Dispose();
      DoubleCommand.Dispose();
      ModifyCommand.Dispose();
      ReverseCommand.Dispose();
      _direction.Dispose();
      SizeViewModelWithDescription.Dispose();
      _marketDepthSubscriptionStrategy.Dispose();
      base.Dispose();
    }
  }
}
