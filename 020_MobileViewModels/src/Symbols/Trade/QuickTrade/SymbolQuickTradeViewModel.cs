/*
 * Backs a quick-trade panel whose buy and sell commands place a market order, or a market-range
 * order when that setting is on, for the current symbol and size. A command is enabled only while
 * the view model is activated, no earlier order of that side is still pending on its listener, and
 * the symbol status allows a market order on that side. Activate and Deactivate flip that gate and
 * create or dispose the quotes view model. While the tutorial is on its trade-button step, editing
 * is disabled, stop loss and take profit are left out and orders carry the label "Tutorial".
 * Dispose detaches every handler and disposes the objects this instance created.
 */
using Core.Container;
using Core.Container.Attributes;
using Common.Domain;
using Common.Domain.Protection;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Common.Domain.Trading;
using Common.Domain.Trading.Parameters;
using Common.ViewModels.Threading;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Context;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Symbols.Status;
using Mobile.ViewModels.Symbols.Trade.Quotes;
using Mobile.ViewModels.Symbols.Trade.TradeButtons;
using System;
using Common.ViewModels.Extensions;
using Core.Framework.Extension;


namespace Mobile.ViewModels.Symbols.Trade.QuickTrade
{
    [Export(InstanceKind.PerDependency, typeof(ISymbolQuickTradeViewModel))]
    public class SymbolQuickTradeViewModel : ViewModel, ISymbolQuickTradeViewModel
    {
        #region Fields

        private readonly IActivateAccountService _activateAccountService;

        private readonly ICalculatedField<bool> _allowEdit;

        private readonly IMarketOrderCommandListener _buyCommandListener;
        /// <summary>
        /// Passed unchanged as the first argument of every order parameter this instance builds.
        /// </summary>
        private readonly string _methodName;

        private readonly IQuickTradeCheckToleranceSettingsService _quickTradeCheckToleranceSettingsService;
        private readonly IQuickTradeSettingsService _quickTradeSettingsService;

        private readonly IMarketOrderCommandListener _sellCommandListener;

        private readonly ISizeContext _sizeContext;

        private readonly ISymbolContext _symbolContext;

        private readonly ISymbolStatusValueSource _symbolStatusValueSource;
        private readonly IFactory<ISymbolContext, ISizeContext, ISymbolTradeQuotesViewModel> _symbolTradeQuotesViewModelFactory;

        private readonly ITradeButtonEventSource _tradeButtonEventSource;
        private readonly ITradeCommandFactory _tradeCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;

        /// <summary>
        /// An eager wrapper created in the constructor and owned here; Dispose disposes the
        /// wrapper, not the source it wraps.
        /// </summary>
        private readonly IEagerValueSource<ITutorialState> _tutorialCurrentStepValueSource;

        /// <summary>
        /// Read by CanBuy and CanSell; while false both commands are disabled whatever the status
        /// and listeners say.
        /// </summary>
        private bool _activated;

        /// <summary>
        /// Non-null only between Activate and Deactivate; Dispose disposes it if still set.
        /// </summary>
        private ISymbolTradeQuotesViewModel _quotesViewModel;

        #endregion

        #region Constructors

        public SymbolQuickTradeViewModel(
            ISymbolContext symbolContext,
            ISizeContext sizeContext,
            string methodName,
            ITradeButtonEventSource tradeButtonEventSource,
            ITradingCommandService tradingCommandService,
            IQuickTradeSettingsService quickTradeSettingsService,
            ITradeCommandFactory tradeCommandFactory,
            IQuickTradeCheckToleranceSettingsService quickTradeCheckToleranceSettingsService,
            IActivateAccountService activateAccountService,
            IFactory<ISymbolContext, ISymbolStatusValueSource> symbolStatusValueSourceFactory,
            IFactory<ISymbolContext, ISizeContext, ISymbolTradeQuotesViewModel> symbolTradeQuotesViewModelFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            ISizeViewModelFactory sizeViewModelFactory,
            ITutorialCurrentStepValueSource tutorialCurrentStepValueSource,
            IFactory<IMarketOrderCommandListener> orderCommandListenerFactory)
        {
            _symbolContext = symbolContext;
            _sizeContext = sizeContext;
            _methodName = methodName;
            _tradingCommandService = tradingCommandService;
            _quickTradeSettingsService = quickTradeSettingsService;
            _tradeCommandFactory = tradeCommandFactory;
            _quickTradeCheckToleranceSettingsService = quickTradeCheckToleranceSettingsService;
            _activateAccountService = activateAccountService;
            _symbolTradeQuotesViewModelFactory = symbolTradeQuotesViewModelFactory;
            _tutorialCurrentStepValueSource = tutorialCurrentStepValueSource.AsEager();
            _tradeButtonEventSource = tradeButtonEventSource;
            // The status source is created per view model for its own symbol context, and this
            // instance owns it and disposes it in Dispose.
            _symbolStatusValueSource = symbolStatusValueSourceFactory.Create(_symbolContext);

            SizeViewModel = sizeViewModelFactory.Create(_sizeContext, _symbolContext);

            BuyCommand = mobileRelayCommandFactory.Create(Buy, CanBuy);

            SellCommand = mobileRelayCommandFactory.Create(Sell, CanSell);

            // AllowEdit is false during the trade-button tutorial step; it is recomputed only when
            // the tutorial source invalidates and OnTutorialCurrentStepInvalidated calls Refresh.
            _allowEdit = this.CreateCalculatedField(nameof(AllowEdit), () => !_tutorialCurrentStepValueSource.Value.IsTradeButtonStep());

            // Status changes re-evaluate both commands, since each can-execute check reads the
            // current symbol status.
            _symbolStatusValueSource.Invalidated += OnSymbolStatusValueSourceInvalidated;
            _tutorialCurrentStepValueSource.Invalidated += OnTutorialCurrentStepInvalidated;

            // Buy and sell use separate listeners, so a pending buy order disables only the buy
            // command and leaves sell usable.
            _buyCommandListener = orderCommandListenerFactory.Create();
            _buyCommandListener.CommandDone += OnBuyCommandDone;
            _sellCommandListener = orderCommandListenerFactory.Create();
            _sellCommandListener.CommandDone += OnSellCommandDone;
        }

        #endregion

        #region Properties

        public IMobileCommand BuyCommand { get; }

        public IMobileCommand SellCommand { get; }

        public ISizeViewModel SizeViewModel { get; }

        public ISymbolTradeQuotesViewModel QuotesViewModel
        {
            get => _quotesViewModel;
            // Raises PropertyChanged on every assignment, including the null set by Deactivate.
            private set
            {
                _quotesViewModel = value;
                RaisePropertyChanged(nameof(QuotesViewModel));
            }
        }

        public bool AllowEdit => _allowEdit.Value;

        #endregion

        #region ISymbolQuickTradeViewModel implementation

        /// <summary>
        /// The flag is set before RaiseCanExecuteChanged so the commands re-evaluate against the
        /// activated state; quotes are built fresh on each activation.
        /// </summary>
        public void Activate()
        {
            _activated = true;
            BuyCommand.RaiseCanExecuteChanged();
            SellCommand.RaiseCanExecuteChanged();

            QuotesViewModel = _symbolTradeQuotesViewModelFactory.Create(_symbolContext, _sizeContext);
        }

        /// <summary>
        /// Disables both commands first, then disposes the quotes view model and clears it so a
        /// later Activate builds a new one.
        /// </summary>
        public void Deactivate()
        {
            _activated = false;
            BuyCommand.RaiseCanExecuteChanged();
            SellCommand.RaiseCanExecuteChanged();

            QuotesViewModel?.Dispose();
            QuotesViewModel = null;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// A finished command changes the listener's IsCommandComplete, which CanBuy reads, so the
        /// buy command is re-evaluated.
        /// </summary>
        private void OnBuyCommandDone()
        {
            BuyCommand.RaiseCanExecuteChanged();
        }

        private void OnSellCommandDone()
        {
            SellCommand.RaiseCanExecuteChanged();
        }

        private void Buy()
        {
            Trade(TradeSide.Buy, _buyCommandListener);
        }

        private void Sell()
        {
            Trade(TradeSide.Sell, _sellCommandListener);
        }

        private void OnTutorialCurrentStepInvalidated()
        {
            _allowEdit.Refresh();
        }

        private void OnSymbolStatusValueSourceInvalidated()
        {
            BuyCommand.RaiseCanExecuteChanged();
            SellCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// All three checks must hold; for example activated true, buy listener complete, but a
        /// status that disallows buy market orders gives false.
        /// </summary>
        private bool CanBuy()
        {
            return _activated && _buyCommandListener.IsCommandComplete && _symbolStatusValueSource.Value.IsMarketOrderCreationAllowed(TradeSide.Buy);
        }

        private bool CanSell()
        {
            return _activated && _sellCommandListener.IsCommandComplete && _symbolStatusValueSource.Value.IsMarketOrderCreationAllowed(TradeSide.Sell);
        }

        /// <summary>
        /// If the account-activation service navigates away, no order is built or sent; otherwise
        /// the order is executed, the click event is raised, and only then is the command handed to
        /// the side's listener that CanBuy or CanSell consults.
        /// </summary>
        private void Trade(TradeSide tradeSide, IMarketOrderCommandListener listener)
        {
            if (_activateAccountService.TryNavigateToActivateAccountIfNeed()) return;

            // The market-range setting is read at click time, so toggling it affects the next
            // click without rebuilding this view model.
            var command = _quickTradeSettingsService.MarketRange.IsEnabled
                              ? CreateMarketRangeOrderCommand(tradeSide)
                              : CreateMarketOrderCommand(tradeSide);

            _tradingCommandService.ExecuteCommandWithNotification(command);

            _tradeButtonEventSource.RaiseClicked();
            listener.Command = command;
        }

        /// <summary>
        /// Unlike the range variant, this parameter also carries the check-tolerance setting read
        /// from its own settings service.
        /// </summary>
        private IMarketOrderCommand CreateMarketOrderCommand(TradeSide tradeSide)
        {
            var parameter = new MarketOrderParameter(
                _methodName,
                tradeSide,
                _symbolContext.Value,
                _sizeContext.Value)
                            {
                                StopLoss = GetStopLossProtection(),
                                TakeProfitProtection = GetTakeProfitPips(),
                                CheckTolerance = _quickTradeCheckToleranceSettingsService.CheckTolerance
                            };

            // The tutorial label is set only during the trade-button step; the same step also
            // makes GetStopLossProtection and GetTakeProfitPips return null.
            if (_tutorialCurrentStepValueSource.Value.IsTradeButtonStep())
                parameter.Label = "Tutorial";

            return _tradeCommandFactory.CreateMarketOrderCommand(parameter);
        }

        private IMarketOrderCommand CreateMarketRangeOrderCommand(TradeSide tradeSide)
        {
            // The base slippage price comes from the symbol for the given side, and the slippage
            // allowance comes from the market-range settings in pips.
            var parameter = new MarketRangeOrderParameter(
                _methodName,
                tradeSide,
                _symbolContext.Value,
                _sizeContext.Value,
                _symbolContext.Value.GetBaseSlippagePrice(tradeSide),
                _quickTradeSettingsService.MarketRange.SlippageInPipsDecimal)
                            {
                                StopLoss = GetStopLossProtection(),
                                TakeProfitProtection = GetTakeProfitPips()
                            };

            if (_tutorialCurrentStepValueSource.Value.IsTradeButtonStep())
                parameter.Label = "Tutorial";

            return _tradeCommandFactory.CreateMarketRangeOrderCommand(parameter);
        }

        /// <summary>
        /// Returns null when take profit is disabled or the tutorial is on its trade-button step;
        /// otherwise the configured pips go through ToAbsDecimal.
        /// </summary>
        private decimal? GetTakeProfitPips()
        {
            var takeProfitSettingsService = _quickTradeSettingsService.TakeProfit;

            return !takeProfitSettingsService.IsEnabled || _tutorialCurrentStepValueSource.Value.IsTradeButtonStep()
                       ? (decimal?)null
                       : takeProfitSettingsService.Pips.ToAbsDecimal();
        }

        /// <summary>
        /// Returns null under the same two conditions as take profit; otherwise the pips are passed
        /// through ToAbsDecimal, an unset trigger method falls back to its default value, and the
        /// trailing flag comes from settings.
        /// </summary>
        private RelativeStopLoss GetStopLossProtection()
        {
            var stopLoss = _quickTradeSettingsService.StopLoss;

            return !stopLoss.IsEnabled || _tutorialCurrentStepValueSource.Value.IsTradeButtonStep()
                       ? null
                       : RelativeStopLoss.TryCreate(
                           stopLoss.Pips.ToAbsDecimal(),
                           stopLoss.TriggerMethod.GetValueOrDefault(),
                           stopLoss.IsTrailingStopLoss,
                           false);
        }

        #endregion

        #region IDisposable implementation

        /// <summary>
        /// Event handlers are removed before their sources are disposed, and the quotes view model
        /// is disposed only if the panel is still activated.
        /// </summary>
        public void Dispose()
        {
            _tutorialCurrentStepValueSource.Invalidated -= OnTutorialCurrentStepInvalidated;
            _symbolStatusValueSource.Invalidated -= OnSymbolStatusValueSourceInvalidated;

            _tutorialCurrentStepValueSource.Dispose();
            BuyCommand.Dispose();
            SellCommand.Dispose();

            _symbolStatusValueSource.Dispose();

            _buyCommandListener.CommandDone -= OnBuyCommandDone;
            _buyCommandListener.Dispose();

            _sellCommandListener.CommandDone -= OnSellCommandDone;
            _sellCommandListener.Dispose();

            SizeViewModel.Dispose();

            QuotesViewModel?.Dispose();
        }

        #endregion
    }
}
