using Common.Domain;
using Common.Domain.Protection;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;

namespace Mobile.ViewModels.Controls.Protections.PriceLimitValueSource
{
    /// <summary>
    /// Computes the stop-loss price limit of a market order from the stop-loss base price of the
    /// current trade side.
    /// </summary>
    public class StopLossMarketOrderPriceLimitValueSource : ValueSourcePerDependency<decimal>, IPriceLimitValueSource
    {
        private readonly IValueSourcePerDependency<decimal?> _priceDistanceValueSource;
        private readonly ISymbolContext _symbolContext;
        private readonly IContext<TradeSide> _tradeSideContext;

        protected override decimal CalculateValue()
        {
            var tradeSide = _tradeSideContext.Value;
            var symbol = _symbolContext.Value;
            var stopLossBasePrice = symbol.GetStopLossBasePrice(tradeSide);

            var priceLimit = PriceCalculationService.CalculatePriceService(
                _priceDistanceValueSource.Value,
                tradeSide,
                symbol.DigitsInfo,
                stopLossBasePrice?.Value ?? 0);

            return priceLimit;
        }
    }
}
