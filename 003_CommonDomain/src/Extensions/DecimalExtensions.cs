/*
 * Decimal helpers for division that cannot fail on a zero divisor, percentages, conversion between
 * volume and quantity through a symbol's LotSize, and cutting values to a given number of decimal
 * places. GetPercentage relies on DivideBy, so a zero or missing total gives 0 instead of an
 * exception. Ceiling, Floor and Truncate share one method: multiply by 10^decimals, round to a
 * whole number, then divide back. RoundToBiggest picks Floor or Ceiling by the sign of the value.
 */
using System;
using System.Globalization;
using System.Linq;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Extensions
{
    public static class DecimalExtensions
    {
        /// <summary>
        /// Returns zero when the divisor is null or zero, so 5 divided by 0 gives 0 and does not
        /// throw DivideByZeroException.
        /// </summary>
        public static decimal DivideBy(this decimal value, decimal? devider)
        {
            if (devider == null || devider.Value == decimal.Zero)
                return decimal.Zero;

            return value / devider.Value;
        }
        /// <summary>
        /// Null arguments count as 0 in the sum, and a null value counts as 0. For example, value
        /// 25 with args 50 and null gives 25 / 50 * 100 = 50. If the args sum to zero, DivideBy
        /// makes the result 0.
        /// </summary>
        public static decimal GetPercentage(this decimal? value, params decimal?[] args)
        {
            var sum = args.Sum(arg => arg ?? 0);

            return value.GetValueOrDefault().DivideBy(sum) * 100;
        }

        public static decimal ToQuantity(this decimal volume, ISymbol symbol)
        {
            return volume/symbol.LotSize;
        }

        /// <summary>
        /// The catch covers a zero LotSize, which throws DivideByZeroException, and a null symbol,
        /// returning defaultValue in both cases.
        /// </summary>
        public static decimal TryToQuantity(this decimal volume, ISymbol symbol, decimal defaultValue)
        {
            try
            {
                return volume/symbol.LotSize;
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Lifted nullable division: a null volume gives null. A non-null volume with a zero
        /// LotSize still throws.
        /// </summary>
        public static decimal? ToQuantity(this decimal? volume, ISymbol symbol)
        {
            return volume/symbol.LotSize;
        }

        public static decimal ToVolume(this decimal quantity, ISymbol symbol)
        {
            return quantity.ToVolume(symbol.LotSize);
        }

        private static decimal ToVolume(this decimal quantity, decimal lotSize)
        {
            return quantity*lotSize;
        }

        /// <summary>
        /// A null quantity gives null. Any other quantity goes through the non-nullable overload.
        /// </summary>
        public static decimal? ToVolume(this decimal? quantity, ISymbol symbol)
        {
            if (!quantity.HasValue)
                return null;
            return quantity.Value.ToVolume(symbol);
        }

        /// <summary>
        /// The catch turns a multiplication overflow or a null symbol into defaultValue.
        /// </summary>
        public static decimal TryToVolume(this decimal quantity, ISymbol symbol, decimal defaultValue)
        {
            try
            {
                return quantity*symbol.LotSize;
            }
            catch
            {
                return defaultValue;
            }
        }

        public static Size FromVolumeToSize(this decimal volume, decimal lotSize)
        {
            return Size.FromVolume(volume, lotSize);
        }

        /// <summary>
        /// The int cast truncates toward zero, so 0.257 gives 25 and -0.257 gives -25.
        /// </summary>
        public static int RateToPercent(this decimal valueInRate)
        {
            return (int) (valueInRate*100m);
        }

        /// <summary>
        /// For example, 2.50 gives true and 3.0 gives false, because only the value is compared and
        /// the scale is not.
        /// </summary>
        public static bool HasFractionalPart(this decimal value)
        {
            return value != Math.Truncate(value);
        }

        /// <summary>
        /// Truncates toward zero at the given length. With length 2, 1.2399 becomes 123.99, then
        /// 123, then 1.23.
        /// </summary>
        public static decimal CutFractionalPart(this decimal value, int fractionalPartLength)
        {
            var multiplier = Math.Pow(10, fractionalPartLength).ToInt();
            return Math.Truncate(value*multiplier)/multiplier;
        }

        /// <summary>
        /// Counts the characters after the invariant separator. Decimal keeps trailing zeros, so
        /// 1.50m gives 2 and 3m gives 0, because its string has no separator.
        /// </summary>
        public static int GetFractionalPartLength(this decimal value)
        {
            return value
                .ToString(CultureInfo.InvariantCulture)
                .SkipWhile(c => c.ToString() != CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator)
                .Skip(1)
                .Count();
        }

        /// <summary>
        /// For example, 1.231 with 2 decimals becomes 123.1, then 124, then 1.24. For a negative
        /// value, -1.231 becomes -1.23.
        /// </summary>
        public static decimal Ceiling(this decimal value, int decimals)
        {
            var shiftMultiplier = Math.Pow(10, decimals).ToDecimal();
            return (Math.Ceiling(value*shiftMultiplier)/shiftMultiplier);
        }

        /// <summary>
        /// For example, 1.239 with 2 decimals gives 1.23, and -1.231 gives -1.24.
        /// </summary>
        public static decimal Floor(this decimal value, int decimals)
        {
            var shiftMultiplier = Math.Pow(10, decimals).ToDecimal();
            return (Math.Floor(value * shiftMultiplier) / shiftMultiplier);
        }

        /// <summary>
        /// Rounds away from zero: 1.231 gives 1.24 and -1.231 gives -1.24. Zero takes the Floor
        /// path and stays 0.
        /// </summary>
        public static decimal RoundToBiggest(this decimal value, int decimals)
        {
            if (value <= 0)
                return Floor(value, decimals);

            return Ceiling(value, decimals);
        }

        /// <summary>
        /// Drops digits toward zero, so -1.239 with 2 decimals gives -1.23.
        /// </summary>
        public static decimal Truncate(this decimal value, int decimals)
        {
            var shiftMultiplier = Math.Pow(10, decimals).ToDecimal();
            return (Math.Truncate(value * shiftMultiplier) / shiftMultiplier);
        }
    }
}
