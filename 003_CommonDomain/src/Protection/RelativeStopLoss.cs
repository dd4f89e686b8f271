using Common.Domain.Trading.Protection;

namespace Common.Domain.Protection
{
    /// <summary>
    /// A stop loss given as a distance in pips from the entry price, for orders not filled yet.
    /// </summary>
    public class RelativeStopLoss : IStopLoss
    {
        public RelativeStopLoss(decimal pips, OrderTriggerMethod triggerMethod, bool isTrailing, bool isGuaranteed)
        {
            Pips = pips;
            TriggerMethod = triggerMethod;
            IsTrailing = isTrailing;
            IsGuaranteed = isGuaranteed;
        }

        public decimal Pips { get; }

        public OrderTriggerMethod TriggerMethod { get; }

        public bool IsTrailing { get; }

        public bool IsGuaranteed { get; }

        /// <summary>
        /// No distance means no stop loss, so null is returned.
        /// </summary>
        public static RelativeStopLoss TryCreate(decimal? pips, OrderTriggerMethod triggerMethod, bool isTrailing, bool isGuaranteed)
        {
            return pips.HasValue ? new RelativeStopLoss(pips.Value, triggerMethod, isTrailing, isGuaranteed) : null;
        }
    }
}
