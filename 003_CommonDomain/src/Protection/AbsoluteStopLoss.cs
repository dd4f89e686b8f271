using Common.Domain.Trade.Calculations;
using Common.Domain.Trading.Protection;

namespace Common.Domain.Protection
{
    /// <summary>
    /// A stop loss given as the price at which the position is closed.
    /// </summary>
    public class AbsoluteStopLoss : IStopLoss
    {
        public AbsoluteStopLoss(decimal price, OrderTriggerMethod triggerMethod, bool isTrailing, bool isGuaranteed)
        {
            Price = price;
            TriggerMethod = triggerMethod;
            IsTrailing = isTrailing;
            IsGuaranteed = isGuaranteed;
        }

        public decimal Price { get; }

        public OrderTriggerMethod TriggerMethod { get; }

        public bool IsTrailing { get; }

        public bool IsGuaranteed { get; }

        /// <summary>
        /// No price means no stop loss, so null is returned; a missing trigger method is taken as
        /// the default one.
        /// </summary>
        public static AbsoluteStopLoss TryCreate(decimal? price, OrderTriggerMethod? triggerMethod, bool isTrailing, bool isGuaranteed)
        {
            return price.HasValue
                ? new AbsoluteStopLoss(price.Value, triggerMethod.GetValueOrDefault(), isTrailing, isGuaranteed)
                : null;
        }

        /// <summary>
        /// A new stop loss price for the position, keeping the position's trigger method, trailing
        /// and guarantee.
        /// </summary>
        public static AbsoluteStopLoss TryCreateFrom(IPositionBase position, decimal? price)
        {
            return TryCreate(price, position.StopLossTriggerMethod, position.IsStopLossTrailing, position.IsGuaranteedStopLoss);
        }
    }
}
