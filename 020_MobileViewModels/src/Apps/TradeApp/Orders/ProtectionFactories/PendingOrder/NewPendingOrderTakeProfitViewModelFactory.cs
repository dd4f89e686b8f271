/*
 * Builds the take-profit view model for a new pending order by constructing it directly. It gets a
 * pending-order validator that receives the entry price context, and an entry price source from an
 * injected parameterless factory. It also gets the services for the default pips value, digits and
 * profit figures. Unlike the market-order path, the entry price source is produced by a container
 * factory, not from the symbol and trade side. The size context handed on is the one injected at
 * construction. The estimated-price and digits factories pass through uncalled for the view model
 * to use.
 */
using Common.Domain;
using Common.Domain.Sizes;
using Common.ViewModels.Profit;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.Protections;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.PendingOrder
{
    [Export(InstanceKind.PerDependency, typeof(INewPendingOrderTakeProfitViewModelFactory))]
    public class NewPendingOrderTakeProfitViewModelFactory : INewPendingOrderTakeProfitViewModelFactory
    {
        /// <summary>
        /// Size context injected by the container; this is the one handed to every view model built
        /// here.
        /// </summary>
        private readonly ISizeContext _sizeContext;
        private readonly ISymbolTakeProfitViewModelValidatorFactory _symbolTakeProfitViewModelValidatorFactory;
        /// <summary>
        /// Parameterless, so which entry price context the produced source reads is set by the
        /// container wiring, not by the arguments of Create.
        /// </summary>
        private readonly IFactory<IEntryPriceContextValueSource> _entryPriceContextValueSourceFactory;
        private readonly ITakeProfitPipsDefaultValueService _takeProfitPipsDefaultValueService;
        private readonly IFrontendProfitValuesFactory _frontendProfitValuesFactory;
        private readonly IFactory<IEntryPriceValueSource, IPipsValueProvider, IEstimatedPriceValueSource>
            _estimatedPriceValueSourceFactory;
        private readonly IFactory<ISymbolContext, IDigitsInfoValueSource> _digitsInfoValueSourceFactory;

        public NewPendingOrderTakeProfitViewModelFactory(ISizeContext sizeContext,
            ISymbolTakeProfitViewModelValidatorFactory symbolTakeProfitViewModelValidatorFactory,
            IFactory<IEntryPriceContextValueSource> entryPriceContextValueSourceFactory,
            ITakeProfitPipsDefaultValueService takeProfitPipsDefaultValueService,
            IFrontendProfitValuesFactory frontendProfitValuesFactory,
            IFactory<IEntryPriceValueSource, IPipsValueProvider, IEstimatedPriceValueSource>
                estimatedPriceValueSourceFactory,
            IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory)
        {
            _sizeContext = sizeContext;
            _symbolTakeProfitViewModelValidatorFactory = symbolTakeProfitViewModelValidatorFactory;
            _entryPriceContextValueSourceFactory = entryPriceContextValueSourceFactory;
            _takeProfitPipsDefaultValueService = takeProfitPipsDefaultValueService;
            _frontendProfitValuesFactory = frontendProfitValuesFactory;
            _estimatedPriceValueSourceFactory = estimatedPriceValueSourceFactory;
            _digitsInfoValueSourceFactory = digitsInfoValueSourceFactory;
        }

        public ISymbolTakeProfitViewModel Create(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext,
            IEntryPriceContext entryPriceContext, ISizeContext sizeContext)
        {
            // A new entry price source per call, so each view model owns its own source.
            var entryPriceValueSource = _entryPriceContextValueSourceFactory.Create();
            // The pending-order validator gets the entry price context argument, while the price
            // source above comes from the injected factory.
            return new CreateOrderTakeProfitViewModel(
                _symbolTakeProfitViewModelValidatorFactory.CreateValidatorForPendingOrder(symbolContext,
                    tradeSideContext, entryPriceContext), entryPriceValueSource,
                _takeProfitPipsDefaultValueService, symbolContext, _digitsInfoValueSourceFactory,
                _sizeContext, _frontendProfitValuesFactory, 
                _estimatedPriceValueSourceFactory);
        }
    }
}
