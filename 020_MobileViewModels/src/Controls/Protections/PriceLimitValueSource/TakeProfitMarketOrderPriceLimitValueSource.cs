using Common.Domain;
using Common.Domain.Protection;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit;

namespace Mobile.ViewModels.Controls.Protections.PriceLimitValueSource
{
    /// <summary>
    /// Computes the take-profit price limit of a market order from the take-profit base price of
    /// the current trade side.
    /// </summary>
    public class TakeProfitMarketOrderPriceLimitValueSource : ValueSourcePerDependency<decimal>, IPriceLimitValueSource
    {
        private readonly IValueSourcePerDependency<decimal?> _priceDistanceValueSource;
        private readonly ISymbolContext _symbolContext;
        private readonly IContext<TradeSide> _tradeSideContext;

        protected override decimal CalculateValue()
        {
            var symbol = _symbolContext.Value;
            var takeProfitBasePrice = symbol.GetTakeProfitBasePrice(_tradeSideContext.Value);

            var priceLimit = PriceCalculationService.CalculatePriceService(
                _priceDistanceValueSource.Value,
                _tradeSideContext.Value,
                _symbolContext.Value.DigitsInfo,
                takeProfitBasePrice?.Value ?? 0);

            return priceLimit;
        }
    }
}
