/*
 * Reports whether an order's stop loss and take profit match given values by rebuilding each one
 * from the order through the protection factory. The two are compared with static object.Equals,
 * so both being null counts as equal and exactly one being null counts as different.
 */
using Common.Domain.Protection;
using Common.Domain.Trading.Orders;
using Common.Domain.Trading.Protection;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Trading.Protection
{
    [Export(InstanceKind.Single, typeof(ICompareProtectionService))]
    public class CompareProtectionService : ICompareProtectionService
    {
        private readonly IOrderProtectionFactory _orderProtectionFactory;

        public CompareProtectionService(IOrderProtectionFactory orderProtectionFactory)
        {
            _orderProtectionFactory = orderProtectionFactory;
        }

        public bool IsStopLossEqual(IStopLoss stopLossToCompare, IOrder order)
        {
            return Equals(_orderProtectionFactory.CreateStopLoss(order), stopLossToCompare);
        }

        public bool IsTakeProfitEqual(TakeProfitProtection? takeProfit, IOrder order)
        {
            return Equals(_orderProtectionFactory.CreateTakeProfit(order), takeProfit);
        }
    }
}
