/*
 * A singleton factory that creates AutochartistTradeViewModel with new. It combines the per-call
 * symbol context, trade side and source tag with services it received once. The size context,
 * symbol status source, quote and size view models, persistence service and cancellation token
 * arrive as factories, so each panel builds its own. The activation, confirmation, trade command
 * and trading command services are passed as the same instances to every panel. In this document,
 * AutochartistItemViewModel is its caller.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Context;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Symbols.Status;
using Mobile.ViewModels.Symbols.Trade.Quotes;
using Common.Domain;
using Common.Domain.Sizes;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;

namespace Mobile.ViewModels.Blotter.Items.Autochartist.Trade
{
    /// <summary>
    /// Because there is a single factory, every panel it creates shares the same service instances
    /// listed below.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IAutochartistTradeViewModelFactory))]
    public class AutochartistTradeViewModelFactory : IAutochartistTradeViewModelFactory
    {
        /// <summary>
        /// Held only to be forwarded. Each field matches one AutochartistTradeViewModel constructor
        /// parameter.
        /// </summary>
        private readonly IActivateAccountService _activateAccountService;
        private readonly ITapTradeConfirmationService _confirmationService;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly ISizeContextFactory _sizeContextFactory;
        private readonly ISizePersistenceServiceFactory _sizePersistenceServiceFactory;
        private readonly IFactory<ISizeContext, ISymbolContext, ISizeViewModelWithDescription> _sizeViewModelFactory;
        private readonly IFactory<ISymbolContext, ISymbolStatusValueSource> _symbolStatusValueSourceFactory;
        private readonly IFactory<ISymbolContext, ISizeContext, ISymbolTradeQuotesViewModel> _symbolTradeQuotesViewModelFactory;
        private readonly ITradeCommandFactory _tradeCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;

        /// <summary>
        /// Only stores its arguments, so building the factory creates no panels and no
        /// subscriptions.
        /// </summary>
        public AutochartistTradeViewModelFactory(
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
            _sizeContextFactory = sizeContextFactory;
            _activateAccountService = activateAccountService;
            _symbolStatusValueSourceFactory = symbolStatusValueSourceFactory;
            _symbolTradeQuotesViewModelFactory = symbolTradeQuotesViewModelFactory;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
            _sizePersistenceServiceFactory = sizePersistenceServiceFactory;
            _sizeViewModelFactory = sizeViewModelFactory;
            _confirmationService = confirmationService;
            _tradeCommandFactory = tradeCommandFactory;
            _tradingCommandService = tradingCommandService;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
        }

        /// <summary>
        /// Returns a new panel on every call. The panel subscribes to the symbol context's quote
        /// changes as soon as it is constructed, so the caller must dispose it.
        /// AutochartistItemViewModel does this in its own Dispose. The arguments are positional and
        /// must match the constructor order.
        /// </summary>
        public IAutochartistTradeViewModel Create(
            ISymbolContext symbolContext,
            TradeSide tradeSide,
            string methodName)
            => new AutochartistTradeViewModel(
                symbolContext,
                tradeSide,
                methodName,
                _sizeContextFactory,
                _activateAccountService,
                _symbolStatusValueSourceFactory,
                _symbolTradeQuotesViewModelFactory,
                _mobileRelayCommandFactory,
                _sizePersistenceServiceFactory,
                _sizeViewModelFactory,
                _confirmationService,
                _tradeCommandFactory,
                _tradingCommandService,
                _privateCancellationTokenFactory);
    }
}
