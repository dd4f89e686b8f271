/*
 * Sign and change checks for a trade protection.
 */
using Common.Domain;
using Mobile.Domain.Protection;

namespace Mobile.Domain.Extensions
{
    public static class ProtectionExtensions
    {
        /// <summary>
        /// Multiplies a trade-side sign (Buy is 1, otherwise -1) by a protection sign (TakeProfit
        /// is 1, otherwise -1). A Buy take-profit gives 1, a Sell take-profit gives -1, and a Sell
        /// with any other protection type gives 1.
        /// </summary>
        public static int GetDirectionCoefficient(this IProtection protection)
        {
            var tradeCoefficient = protection.TradeSide == TradeSide.Buy
                ? 1
                : -1;

            var protectionCoefficient = protection.ProtectionType == ProtectionType.TakeProfit
                ? 1
                : -1;

            return checked(tradeCoefficient * protectionCoefficient);
        }

        /// <summary>
        /// Counts as a change unless both prices exist and are equal once newPrice is converted to
        /// decimal. A missing price on either side therefore always counts as a change.
        /// </summary>
        public static bool HasProtectionPriceChanges(this IProtection protection, double? newPrice)
        {
            var areEqual = protection.ProtectionPrice.HasValue && 
                           newPrice.HasValue && 
                           protection.ProtectionPrice.Value == (decimal)newPrice.Value;
            return !areEqual;
        }
    }
}
