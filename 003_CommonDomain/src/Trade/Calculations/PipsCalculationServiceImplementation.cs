/*
 * Converts price differences into pips by dividing by the pip size. The profit methods sign the
 * result by trade side: a buy gains when the target is above the base, and a sell gains when it is
 * below. The protection variant gives the raw target-minus-base distance, and the pending-order
 * overload picks the direction from the side and the order type. A zero pipSize throws
 * DivideByZeroException.
 */
using System;

using Core.Container.Attributes;

namespace Common.Domain.Trade.Calculations
{
    [Export(InstanceKind.Single, typeof(IPipsCalculationService))]
    public class PipsCalculationServiceImplementation : IPipsCalculationService
    {
        public decimal CalculateProfitInPips(TradeSide tradeSide, decimal basePrice, decimal targetPrice, decimal pipSize)
        {
            return CalculateProfitInPips(tradeSide == TradeSide.Buy, basePrice, targetPrice, pipSize);
        }

        public decimal CalculateAbsoluteDistanceInPips(decimal basePrice, decimal targetPrice, decimal pipSize)
        {
            // For example, base 1.1000, target 1.0950 and pip size 0.0001 give 50.
            return Math.Abs(CalculateDistanceInPipsForProtection(basePrice, targetPrice, pipSize));
        }

        public decimal CalculateProfitInPips(bool isBuy, decimal basePrice, decimal targetPrice, decimal pipSize)
        {
            // For example, a buy with base 1.1000, target 1.1025 and pip size 0.0001 gives 25, and
            // a sell with the same inputs gives -25.
            var profitInPrice = isBuy ? targetPrice - basePrice : basePrice - targetPrice;
            return profitInPrice / pipSize;
        }

        public decimal CalculateDistanceInPipsForProtection(decimal basePrice, decimal targetPrice, decimal pipSize)
        {
            return (targetPrice - basePrice) / pipSize;
        }

        public decimal CalculateProfitInPips(TradeSide tradeSide, PendingOrderType pendingOrderType, decimal basePrice, decimal targetPrice, decimal pipSize)
        {
            // Buy limit and sell stop or stop-limit count pips from the target up to the base; buy
            // stop or stop-limit and sell limit count from the base up to the target. Any
            // combination that matches neither rule throws ArgumentException.
            if (IsBuyLimit(tradeSide, pendingOrderType) || IsSellStop(tradeSide, pendingOrderType))
            {
                // For example, a buy limit with base 1.1000, target 1.0980 and pip size 0.0001
                // gives 20.
                return (basePrice - targetPrice) / pipSize;
            }

            if (IsBuyStop(tradeSide, pendingOrderType) || IsSellLimit(tradeSide, pendingOrderType))
            {
                return (targetPrice - basePrice) / pipSize;
            }

            throw new ArgumentException($"Failed to calculate current distance for TradeSide: '{tradeSide}' and PendingOrderType: '{pendingOrderType}'");
        }

        private static bool IsSellLimit(TradeSide tradeSide, PendingOrderType orderType)
        {
            return tradeSide == TradeSide.Sell && orderType == PendingOrderType.Limit;
        }

        private static bool IsBuyStop(TradeSide tradeSide, PendingOrderType orderType)
        {
            return tradeSide == TradeSide.Buy &&
                (orderType == PendingOrderType.Stop || orderType == PendingOrderType.StopLimit);
        }

        private static bool IsSellStop(TradeSide tradeSide, PendingOrderType orderType)
        {
            return tradeSide == TradeSide.Sell &&
                (orderType == PendingOrderType.Stop || orderType == PendingOrderType.StopLimit);
        }

        private static bool IsBuyLimit(TradeSide tradeSide, PendingOrderType orderType)
        {
            return tradeSide == TradeSide.Buy && orderType == PendingOrderType.Limit;
        }

        public bool TryCalculateDistanceInPips(bool isBuy, decimal basePrice, decimal targetPrice, decimal pipSize, out decimal result)
        {
            try
            {
                // Only OverflowException is turned into false; a zero pipSize still throws
                // DivideByZeroException.
                result = CalculateProfitInPips(isBuy, basePrice, targetPrice, pipSize);
            }
            catch (OverflowException)
            {
                result = default(decimal);
                return false;
            }

            return true;
        }
    }
}
