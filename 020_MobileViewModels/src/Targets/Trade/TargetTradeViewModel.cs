/*
 * Drives buying or selling a target on a symbol from two commands. Construction builds one shared
 * size context, which feeds the size, persistence and protections objects, and subscribes to
 * target changes and symbol status invalidation. Activate adds the quotes view model and a quote
 * subscription, and Deactivate removes both. Each of these events re-evaluates whether Buy and
 * Sell can execute. A trade may first divert to account activation, then awaits confirmation, and
 * then hands the side, size, checked protections and method name to the trading service before
 * notifying the listener. Dispose unsubscribes, cancels the confirmation token and disposes the
 * commands and child objects.
 */
using System;
using Common.Domain;
using Common.Domain.Extensions;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Targets;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Symbols.Status;
using Mobile.ViewModels.Symbols.Trade.Quotes;
 
namespace Mobile.ViewModels.Targets.Trade
{
    /// <summary>
    /// Target order
    /// </summary> 
    public class TargetTradeViewModel : ViewModel, ITargetTradeViewModel
    {
        #region Собственность и конструктор

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("TargetActionSheetContentViewModel");

        private readonly IActivateAccountService _activateAccountService;
        private readonly IPrivateCancellationToken _cancellationToken;
        private readonly ITapTradeConfirmationService _confirmationService;
        /// <summary>
        /// Backs IsRising. It reads Target?.IsRising, so it holds null whenever there is no target,
        /// and it changes only when OnTargetContextChanged refreshes it.
        /// </summary>
        private readonly ICalculatedField<bool?> _isRising;
        private readonly string _methodName;
        private readonly ISizeContext _sizeContext;
        private readonly ISizePersistenceService _sizePersistenceService;
        private readonly ISymbolContext _symbolContext;
        private readonly ISymbolStatusValueSource _symbolStatusValueSource;
        private readonly IFactory<ISymbolContext, ISizeContext, ISymbolTradeQuotesViewModel> _symbolTradeQuotesViewModelFactory;
        private readonly ITargetContext _targetContext;
        private readonly ITargetTradeListener _targetTradeListener;
        private readonly ITargetTradingService _targetTradingService;
        /// <summary>
        /// Guards Activate against running twice, which would add a second QuotesChanged
        /// subscription and replace the quotes view model without disposing it.
        /// </summary>
        private bool _isActivated;
        private ISymbolTradeQuotesViewModel _quotesViewModel;

        public TargetTradeViewModel(
            ISymbolContext symbolContext,
            ITargetContext targetContext,
            ITargetTradeListener targetTradeListener,
            TapTradeMode tradeMode,
            string methodName,
            ISizeContextFactory sizeContextFactory,
            IActivateAccountService activateAccountService,
            IFactory<ISymbolContext, ISymbolStatusValueSource> symbolStatusValueSourceFactory,
            IFactory<ISymbolContext, ISizeContext, ISymbolTradeQuotesViewModel> symbolTradeQuotesViewModelFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            ISizePersistenceServiceFactory sizePersistenceServiceFactory,
            IFactory<ISizeContext, ISymbolContext, ISizeViewModelWithDescription> sizeViewModelFactory,
            ITargetTradingService targetTradingService,
            ITargetProtectionsViewModelFactory targetProtectionsViewModelFactory,
            ITapTradeConfirmationService confirmationService, IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _symbolContext = symbolContext;
            _targetContext = targetContext;
            _activateAccountService = activateAccountService;
            _symbolTradeQuotesViewModelFactory = symbolTradeQuotesViewModelFactory;
            _targetTradeListener = targetTradeListener;
            _methodName = methodName;
            TapTradeMode = tradeMode;
            _targetTradingService = targetTradingService;
            _confirmationService = confirmationService;
            // One token per view model. Its PublicToken goes to every confirmation request, so
            // Dispose can cancel a confirmation that is still pending.
            _cancellationToken = privateCancellationTokenFactory.Create();
            _symbolStatusValueSource = symbolStatusValueSourceFactory.Create(_symbolContext);
            _isRising = CalculatedFields.CreateCalculatedField(this,
                nameof(IsRising),
                () => Target?.IsRising);
            // The size context is built from the symbol value at construction. Persistence, the
            // size view model, the protections and Trade all use this one instance, so the size
            // shown is the size that is traded.
            _sizeContext = sizeContextFactory.Create(_symbolContext.Value);
            _sizePersistenceService = sizePersistenceServiceFactory.Create(_sizeContext, _symbolContext);
            SizeViewModel = sizeViewModelFactory.Create(_sizeContext, _symbolContext);
            ProtectionsViewModel = targetProtectionsViewModelFactory.Create(symbolContext,
                _sizeContext,
                _targetContext
            );
            // The can-execute predicates read the target, the bid and ask, and the symbol status.
            // Each handler that sees one of these change therefore calls RaiseCanExecuteChanged on
            // both commands.
            BuyCommand = mobileRelayCommandFactory.Create(() => Trade(TradeSide.Buy), () => CanTrade(TradeSide.Buy));
            SellCommand = mobileRelayCommandFactory.Create(() => Trade(TradeSide.Sell),
                () => CanTrade(TradeSide.Sell));

            // These two subscriptions last until Dispose. The quote subscription exists only
            // between Activate and Deactivate.
            _targetContext.Changed += OnTargetContextChanged;
            _symbolStatusValueSource.Invalidated += OnSymbolStatusValueSourceInvalidated;
        }

        private ISymbol SymbolModel => _symbolContext.Value;
        private ITarget Target => _targetContext.Target;

        /// <summary>
        /// False when there is no target. Otherwise the target checks itself against the current
        /// bid and ask, either of which is passed as null when the symbol has no such quote.
        /// </summary>
        private bool IsValid
        {
            get
            {
                if (Target == null)
                    return false;
                return Target.IsValid(SymbolModel.Bid?.Value, SymbolModel.Ask?.Value);
            }
        }

        #endregion

        #region Интерфейс ITargetTradeViewModel
        
        public TapTradeMode TapTradeMode { get; }
        /// <inheritdoc />
        public ITargetProtectionsViewModel ProtectionsViewModel { get; }
        /// <inheritdoc />
        public IMobileCommand BuyCommand { get; }
        /// <inheritdoc />
        public IMobileCommand SellCommand { get; }
        /// <inheritdoc />
        public ISizeViewModelWithDescription SizeViewModel { get; }

        /// <inheritdoc />
        public ISymbolTradeQuotesViewModel QuotesViewModel
        {
            get => _quotesViewModel;
            // Raising the change lets bindings see the quotes view model appear in Activate and
            // become null in Deactivate.
            private set
            {
                _quotesViewModel = value;
                RaisePropertyChanged(nameof(QuotesViewModel));
            }
        }
        
        public void Activate()
        {
            if (_isActivated) 
                return;

            _isActivated = true;
            
            // Quotes or status may have moved while the view model was inactive, so both commands
            // are re-evaluated as soon as it is activated.
            BuyCommand.RaiseCanExecuteChanged();
            SellCommand.RaiseCanExecuteChanged();

            QuotesViewModel =
                _symbolTradeQuotesViewModelFactory.Create(_symbolContext, _sizeContext);
             
            _symbolContext.QuotesChanged += OnQuotesChanged;
        }

        public void Deactivate()
        {
            // There is no _isActivated check here. The null-conditional dispose covers a call made
            // before Activate or a second call in a row.
            _symbolContext.QuotesChanged -= OnQuotesChanged;
            
            BuyCommand.RaiseCanExecuteChanged();
            SellCommand.RaiseCanExecuteChanged();

            QuotesViewModel?.Dispose();
            QuotesViewModel = null;
            _isActivated = false;
        }

        /// <inheritdoc />
        public bool? IsRising => _isRising.Value;

        #endregion

        private void OnSymbolStatusValueSourceInvalidated()
        {
            BuyCommand.RaiseCanExecuteChanged();
            SellCommand.RaiseCanExecuteChanged();
        }

        private void OnTargetContextChanged()
        {
            // The refresh runs first, so IsRising already reflects the new target when the
            // commands re-evaluate.
            _isRising.Refresh();
            BuyCommand.RaiseCanExecuteChanged();
            SellCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The quote type is ignored. Any bid or ask change can flip IsValid, so both sides are
        /// re-evaluated.
        /// </summary>
        private void OnQuotesChanged(QuoteType obj)
        {
            BuyCommand.RaiseCanExecuteChanged();
            SellCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Both conditions must hold. With no target, both sides return false whatever the status
        /// is. With a valid target, Buy can be enabled while Sell is disabled if the status allows
        /// market orders on only one side.
        /// </summary>
        private bool CanTrade(TradeSide tradeSide)
        {
            return IsValid && _symbolStatusValueSource.Value.IsMarketOrderCreationAllowed(tradeSide);
        }

        private async void Trade(TradeSide tradeSide)
        {
            // When the account still needs activation, the tap leads to the activation screen
            // instead of a trade.
            if (_activateAccountService.TryNavigateToActivateAccountIfNeed())
                return;

            // An unchecked protection sends a null price, so the service receives no stop loss or
            // take profit. The guaranteed flag is passed separately below. Both prices and the
            // size are read before the await, so they are the values at the moment of the tap.
            var stopLoss = !ProtectionsViewModel.IsStopLossChecked ? null : ProtectionsViewModel.StopLossOrGsl;
            var takeProfit = !ProtectionsViewModel.IsTakeProfitChecked ? null : ProtectionsViewModel.TakeProfit;
            var size = _sizeContext.Value;
            _logger.Info($"Take size {size} from #{_sizeContext.RuntimeId}");
            // Trading goes ahead only on an explicit true. False or null returns without trading.
            if (await _confirmationService.AskForConfirmationIfNeeded(TapTradeMode, tradeSide, size,
                SymbolModel, _cancellationToken.PublicToken).HandleCancellationForValueTypeResult() != true)
                return;
            
            _targetTradingService.Trade(tradeSide, 
                SymbolModel, 
                size,
                stopLossPrice: stopLoss, 
                takeProfitPrice: takeProfit, 
                isGuaranteedStopLoss: ProtectionsViewModel.IsGuaranteedStopLossChecked, 
                methodName: _methodName);
            // The listener is optional; with null, the trade still goes through and nobody is
            // notified.
            _targetTradeListener?.OnTrade();
        }

        #region Реализация IDisposable

        /// <inheritdoc />
        public void Dispose()
        { 
            // отписываемся от событий
            _symbolContext.QuotesChanged -= OnQuotesChanged;
            _targetContext.Changed -= OnTargetContextChanged;
            _symbolStatusValueSource.Invalidated -= OnSymbolStatusValueSourceInvalidated;

            // The token is cancelled before the children are disposed, so a pending confirmation
            // is signalled while those objects still exist.
            _cancellationToken.Cancel();
                
            // уничтожаем объекты
            BuyCommand.Dispose();
            SellCommand.Dispose();
            _symbolStatusValueSource.Dispose();
            _sizePersistenceService.Dispose();
            SizeViewModel.Dispose();
            // Null when the view model was never activated or has already been deactivated.
            QuotesViewModel?.Dispose(); 
            ProtectionsViewModel.Dispose();
        }

        #endregion
    }
}
