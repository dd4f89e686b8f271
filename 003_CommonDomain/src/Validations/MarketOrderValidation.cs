/*
 * Checks that optional stop-loss and take-profit levels sit on the correct side of the current
 * price; a level with no value always passes.
 */
namespace Common.Domain.Validations
{
    public static class MarketOrderValidation
    {
        /// <summary>
        /// Example: bid 1.20 accepts stop-loss 1.15 and take-profit 1.25; a stop-loss of 0 fails.
        /// </summary>
        public static bool IsStopLossTakeProfitValidForBuyPosition(double bid, double? stopLoss, double? takeProfit)
        {
            return (!stopLoss.HasValue || stopLoss.Value > 0 && stopLoss.Value <= bid) &&
                   (!takeProfit.HasValue || takeProfit.Value >= bid);
        }

        public static bool IsStopLossTakeProfitValidForSellPosition(double ask, double? stopLoss, double? takeProfit)
        {
            return (!stopLoss.HasValue || stopLoss.Value >= ask) &&
                   (!takeProfit.HasValue || takeProfit.Value > 0 && takeProfit.Value <= ask);
        }
    }
}
