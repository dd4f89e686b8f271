/*
 * Builds the take-profit view model for a market order by constructing it directly. It gets a
 * market-order validator and an entry price source derived from the symbol and trade side. It also
 * gets the services for the default pips value and the profit figures. The estimated-price and
 * digits factories are passed through unused here, so the view model creates its own sources from
 * them. The size context given to Create is handed on unchanged.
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

namespace Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.MarketOrder
{
    /// <summary>
    /// PerDependency: each consumer gets its own factory. All fields are readonly and set once, so
    /// separate instances behave alike.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IMarketOrderTakeProfitViewModelFactory))]
    public class MarketOrderTakeProfitViewModelFactory : IMarketOrderTakeProfitViewModelFactory
    {
        private readonly ITakeProfitPipsDefaultValueService _takeProfitPipsDefaultValueService;
        private readonly IFrontendProfitValuesFactory _frontendProfitValuesFactory;
        /// <summary>
        /// Passed to the view model uncalled; the view model supplies the entry price source and
        /// the pips provider when it builds its estimated price source.
        /// </summary>
        private readonly IFactory<IEntryPriceValueSource, IPipsValueProvider, IEstimatedPriceValueSource> _estimatedPriceValueSourceFactory;
        private readonly ISymbolTakeProfitViewModelValidatorFactory _symbolTakeProfitViewModelValidatorFactory;
        private readonly IFactory<ISymbolContext, IDigitsInfoValueSource> _digitsInfoValueSourceFactory;

        public MarketOrderTakeProfitViewModelFactory(ITakeProfitPipsDefaultValueService takeProfitPipsDefaultValueService, IFrontendProfitValuesFactory frontendProfitValuesFactory, 
            IFactory<IEntryPriceValueSource, IPipsValueProvider, IEstimatedPriceValueSource> estimatedPriceValueSourceFactory, ISymbolTakeProfitViewModelValidatorFactory symbolTakeProfitViewModelValidatorFactory, IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory)
        {
            _takeProfitPipsDefaultValueService = takeProfitPipsDefaultValueService;
            _frontendProfitValuesFactory = frontendProfitValuesFactory;
            _estimatedPriceValueSourceFactory = estimatedPriceValueSourceFactory;
            _symbolTakeProfitViewModelValidatorFactory = symbolTakeProfitViewModelValidatorFactory;
            _digitsInfoValueSourceFactory = digitsInfoValueSourceFactory;
        }

        public ISymbolTakeProfitViewModel Create(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext,
            IEntryPriceContext entryPriceContext, ISizeContext sizeContext)
        {
            // A new entry price source on every call, so no two take-profit view models share one;
            // it follows the symbol and trade side contexts passed in.
            var entryPriceValueSource = new MarketOrderEntryPriceValueSource(symbolContext, tradeSideContext);
            // The market-order validator is built from the same symbol and trade side contexts as
            // the entry price source above. The validator and the price therefore always agree on
            // the instrument and direction.
            return new CreateOrderTakeProfitViewModel(_symbolTakeProfitViewModelValidatorFactory.CreateValidatorForMarketOrder(symbolContext, 
                tradeSideContext), entryPriceValueSource,
                _takeProfitPipsDefaultValueService, symbolContext, _digitsInfoValueSourceFactory,
                sizeContext, _frontendProfitValuesFactory, 
                _estimatedPriceValueSourceFactory);
        }
    }
}
