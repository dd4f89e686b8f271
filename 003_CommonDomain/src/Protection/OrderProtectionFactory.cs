using Common.Domain.Trading.Orders;
using Core.Container.Attributes;

namespace Common.Domain.Protection
{
    /// <summary>
    /// Builds the protections sent with an order change. Taken from the order alone, a protection
    /// keeps the form the order holds it in (pips or price); a new price is always absolute. Trigger
    /// method, trailing and guarantee of the stop loss come from the order.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IOrderProtectionFactory))]
    public class OrderProtectionFactory : IOrderProtectionFactory
    {
        public IStopLoss CreateStopLoss(decimal? stopLoss, IOrder order)
        {
            return AbsoluteStopLoss.TryCreate(stopLoss, order.StopLossTriggerMethod, order.IsStopLossTrailing, order.IsGuaranteedStopLoss);
        }

        public IStopLoss CreateStopLoss(IOrder order)
        {
            if (order.ProtectionPriceMode == ProtectionMode.Pips)
            {
                return RelativeStopLoss.TryCreate(order.StopLossInPips, order.StopLossTriggerMethod.GetValueOrDefault(),
                    order.IsStopLossTrailing, order.IsGuaranteedStopLoss);
            }

            return CreateStopLoss(order.StopLoss, order);
        }

        public TakeProfitProtection? CreateTakeProfit(decimal? takeProfit, IOrder order)
        {
            return TakeProfitProtection.FromAbsoluteTakeProfit(takeProfit);
        }

        public TakeProfitProtection? CreateTakeProfit(IOrder order)
        {
            return TakeProfitProtection.TryCreate(order.ProtectionPriceMode ?? ProtectionMode.Price, order.TakeProfit, order.TakeProfitInPips);
        }
    }
}
