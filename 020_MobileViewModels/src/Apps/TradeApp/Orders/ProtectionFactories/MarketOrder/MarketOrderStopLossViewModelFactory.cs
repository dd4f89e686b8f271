/*
 * Assembles the stop-loss view model for a market order from two parts and one combining step. The
 * entry price source is built from the symbol and trade side contexts, and the market-order
 * validator comes from the validator factory. The container-supplied factory then joins the
 * validator and the price source into the view model.
 */
using Common.Domain;
using Common.Domain.Symbols;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Controls.Base.StopLoss;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.MarketOrder
{
    /// <summary>
    /// One instance per lifetime scope, so every stop-loss view model created within a scope goes
    /// through the same validator factory and the same combining factory.
    /// </summary>
    [Export(InstanceKind.PerLifetimeScope, typeof(IMarketOrderStopLossViewModelFactory))]
    public class MarketOrderStopLossViewModelFactory : IMarketOrderStopLossViewModelFactory
    {
        private readonly IFactory<ISymbolStopLossViewModelValidator, IEntryPriceValueSource, ICreateOrderStopLossViewModel> _createOrderStopLossViewModelFactory;
        private readonly ISymbolStopLossViewModelValidatorFactory _symbolStopLossViewModelValidatorFactory;

        public MarketOrderStopLossViewModelFactory(IFactory<ISymbolStopLossViewModelValidator, IEntryPriceValueSource, ICreateOrderStopLossViewModel> createOrderStopLossViewModelFactory, ISymbolStopLossViewModelValidatorFactory symbolStopLossViewModelValidatorFactory)
        {
            _createOrderStopLossViewModelFactory = createOrderStopLossViewModelFactory;
            _symbolStopLossViewModelValidatorFactory = symbolStopLossViewModelValidatorFactory;
        }

        public ISymbolStopLossViewModel Create(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext,
            IEntryPriceContext entryPriceContext)
        {
            // The entry price source is built from the symbol and trade side contexts alone. The
            // pending-order path instead wraps an entry price context.
            var marketOrderEntryPriceValueSource = new MarketOrderEntryPriceValueSource(symbolContext, tradeSideContext);
            // The validator is built from the same two contexts as the price source, so the
            // validation and the entry price follow the same symbol and side.
            ISymbolStopLossViewModelValidator symbolStopLossViewModelValidator = _symbolStopLossViewModelValidatorFactory.CreateMarketOrderValidator(symbolContext, tradeSideContext);
            // The argument order matches the IFactory type parameters: validator first, then entry
            // price source.
            return _createOrderStopLossViewModelFactory.Create(symbolStopLossViewModelValidator, marketOrderEntryPriceValueSource);
        }
    }
}
