/*
 * Converts slippage between pips and points by scaling with 10^PointDigits.
 */
using System;
using Common.Domain.Trading.Protection;

namespace Common.Domain.Extensions
{
    public static class OrderSlippageExtensions
    {
        /// <summary>
        /// For example, with PointDigits 2, 1.5 pips gives 150 points.
        /// </summary>
        public static decimal ToMarketRangePoints(this decimal pips, DigitsInfo digitsInfo)
        {
            return pips * (decimal)Math.Pow(10, digitsInfo.PointDigits);
        }

        /// <summary>
        /// Inverse that rounds to PointDigits: with PointDigits 2, 150 points gives 1.50 and 7
        /// points gives 0.07.
        /// </summary>
        public static decimal ToMarketRangePips(this int points, DigitsInfo digitsInfo)
        {
            var digits = digitsInfo.PointDigits;
            return Math.Round((decimal)points / (decimal)Math.Pow(10, digits), digits);
        }
    }
}
