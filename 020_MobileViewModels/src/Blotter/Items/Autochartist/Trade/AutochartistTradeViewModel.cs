/*
 * A Buy/Sell panel for a single symbol. It creates its own size context together with size,
 * persistence and quote view models, and exposes buy and sell commands whose can-execute comes
 * from the symbol status. Status invalidations and quote changes both make the commands re-query
 * can-execute. Executing a command checks account activation and asks for confirmation in
 * TapTradeMode. Only an explicit true then sends a market order with the current size and the
 * source tag. Dispose unhooks both events, cancels the token, and disposes what the constructor
 * created.
 */
using Mobile.Domain.Context;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Symbols.Status;
using Mobile.ViewModels.Symbols.Trade.Quotes;
using Core.Container;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Common.Domain;
using Common.Domain.Extensions;
using Common.Domain.Symbols;
using Common.Domain.Sizes;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Parameters;
using System;

namespace Mobile.ViewModels.Blotter.Items.Autochartist.Trade
{
    public class AutochartistTradeViewModel : ViewModel, IAutochartistTradeViewModel
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("AutochartistTradeViewModel");

        private readonly IActivateAccountService _activateAccountService;
        /// <summary>
        /// Created per instance. Its public token is handed to the confirmation request, and
        /// Dispose cancels it.
        /// </summary>
        private readonly IPrivateCancellationToken _cancellationToken;
        private readonly ITapTradeConfirmationService _confirmationService;
        private readonly string _methodName;
        private readonly ISizeContext _sizeContext;
        private readonly ISizePersistenceService _sizePersistenceService;
        private readonly ISymbolContext _symbolContext;
        private readonly ISymbolStatusValueSource _symbolStatusValueSource;
        private readonly ITradeCommandFactory _tradeCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;

        /// <summary>
        /// Fixed to WithConfirmation, so every trade passes this mode to the confirmation service.
        /// </summary>
        public TapTradeMode TapTradeMode { get; } = TapTradeMode.WithConfirmation;

        public AutochartistTradeViewModel(
            ISymbolContext symbolContext,
            TradeSide tradeSide,
            string methodName,
            ISizeContextFactory sizeContextFactory,
            IActivateAccountService activateAccountService,
            IFactory<ISymbolContext, ISymbolStatusValueSource> symbolStatusValueSourceFactory,
            IFactory<ISymbolContext, ISizeContext, ISymbolTradeQuotesViewModel> symbolTradeQuotesViewModelFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            ISizePersistenceServiceFactory sizePersistenceServiceFactory,
            IFactory<ISizeContext, ISymbolContext, ISizeViewModelWithDescription> sizeViewModelFactory,
            ITapTradeConfirmationService confirmationService,
            ITradeCommandFactory tradeCommandFactory,
            ITradingCommandService tradingCommandService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _symbolContext = symbolContext;
            _methodName = methodName;
            // Records the suggested side for display. Both commands exist whatever side is
            // suggested.
            TradeSide = tradeSide;

            _activateAccountService = activateAccountService;
            _confirmationService = confirmationService;
            _tradeCommandFactory = tradeCommandFactory;
            _tradingCommandService = tradingCommandService;

            _cancellationToken = privateCancellationTokenFactory.Create();

            _symbolStatusValueSource = symbolStatusValueSourceFactory.Create(_symbolContext);
            // The size context is built from the symbol itself. The persistence, size and quote
            // view models below all share this one context, so a size edited in the panel is the
            // size that gets traded.
            _sizeContext = sizeContextFactory.Create(_symbolContext.Value);
            _sizePersistenceService = sizePersistenceServiceFactory.Create(_sizeContext, _symbolContext);

            SizeViewModel = sizeViewModelFactory.Create(_sizeContext, _symbolContext);
            QuotesViewModel = symbolTradeQuotesViewModelFactory.Create(_symbolContext, _sizeContext);

            // Each lambda fixes its side, so BuyCommand can only trade Buy and SellCommand can
            // only trade Sell.
            BuyCommand = mobileRelayCommandFactory.Create(() => Trade(TradeSide.Buy), () => CanTrade(TradeSide.Buy), false);
            SellCommand = mobileRelayCommandFactory.Create(() => Trade(TradeSide.Sell), () => CanTrade(TradeSide.Sell), false);

            // Both handlers are detached in Dispose. Without that, the sources would keep this
            // instance reachable.
            _symbolStatusValueSource.Invalidated += OnSymbolStatusValueSourceInvalidated;
            _symbolContext.QuotesChanged += OnQuotesChanged;
        }

        /// <summary>
        /// Read from the context on each access rather than cached.
        /// </summary>
        private ISymbol SymbolModel => _symbolContext.Value;

        public IMobileCommand BuyCommand { get; }
        public IMobileCommand SellCommand { get; }

        public ISizeViewModelWithDescription SizeViewModel { get; }

        public ISymbolTradeQuotesViewModel QuotesViewModel { get; }
        public TradeSide TradeSide { get; }

        private void OnSymbolStatusValueSourceInvalidated()
        {
            BuyCommand.RaiseCanExecuteChanged();
            SellCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The quote type is ignored, so any quote change re-evaluates both commands.
        /// </summary>
        private void OnQuotesChanged(QuoteType obj)
        {
            BuyCommand.RaiseCanExecuteChanged();
            SellCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Enablement depends only on whether the symbol status allows a market order on that side.
        /// </summary>
        private bool CanTrade(TradeSide tradeSide) => _symbolStatusValueSource.Value.IsMarketOrderCreationAllowed(tradeSide);

        private async void Trade(TradeSide tradeSide)
        {
            // A true result means the user was sent to activate the account, and no order is
            // placed.
            if (_activateAccountService.TryNavigateToActivateAccountIfNeed())
            {
                return;
            }

            // The size is read before awaiting confirmation, so the order uses the size the user
            // confirmed. It is logged with the context's runtime id.
            var size = _sizeContext.Value;
            _logger.Info($"Take size {size} from #{_sizeContext.RuntimeId}");

            var askForConfirmationResult = await _confirmationService
                .AskForConfirmationIfNeeded(TapTradeMode, tradeSide, size, SymbolModel, _cancellationToken.PublicToken)
                .HandleCancellationForValueTypeResult();

            // Both false and null stop here, so only a positive answer leads to an order.
            if (askForConfirmationResult != true)
            {
                return;
            }

            // The source tag travels with the order, and VWAP uses LiveData.
            var marketOrderParameter = new MarketOrderParameter(
                _methodName,
                tradeSide,
                SymbolModel,
                size,
                VwapCalculationMode.LiveData);

            var tradeCommand = _tradeCommandFactory.CreateMarketOrderCommand(marketOrderParameter);
            // Execution and its notification are left to the service, and this method does not
            // wait for the outcome.
            _tradingCommandService.ExecuteCommandWithNotification(tradeCommand);
        }

        public void Dispose()
        {
            // Events are detached first, so no handler raises can-execute on commands that are
            // about to be disposed.
            _symbolContext.QuotesChanged -= OnQuotesChanged;
            _symbolStatusValueSource.Invalidated -= OnSymbolStatusValueSourceInvalidated;
            // Cancelling before disposal ends any confirmation still waiting on the public token.
            _cancellationToken.Cancel();
            BuyCommand.Dispose();
            SellCommand.Dispose();
            _symbolStatusValueSource.Dispose();
            _sizePersistenceService.Dispose();
            SizeViewModel.Dispose();
            QuotesViewModel.Dispose();
        }
    }
}
