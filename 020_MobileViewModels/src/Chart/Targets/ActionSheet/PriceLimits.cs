/*
 * Immutable holder for three decimal price levels of a target, set once in the constructor without
 * any validation.
 */
namespace Mobile.ViewModels.Chart.Targets.ActionSheet
{
    public class PriceLimits
    {
        public PriceLimits(decimal takeProfit, decimal guaranteedStopLoss, decimal stopLoss)
        {
            TakeProfit = takeProfit;
            GuaranteedStopLoss = guaranteedStopLoss;
            StopLoss = stopLoss;
        }

        public decimal TakeProfit { get; }
        public decimal GuaranteedStopLoss { get; }
        public decimal StopLoss { get; }
    }
}
