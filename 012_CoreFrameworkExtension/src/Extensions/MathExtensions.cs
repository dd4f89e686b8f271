/*
 * Fluent wrappers over Math and Convert for rounding and converting double, float and decimal
 * values, with nullable decimal forms that pass null through.
 */
using System;

namespace Core.Framework.Extension.Extensions {
    public static class MathExtensions {
        public static double Floor(this double number) {
            return Math.Floor(number);
        }

        public static int FloorToInt(this double number) {
            // Floor and truncate differ on negatives: -2.5 gives -3 here and -2 in TruncateToInt.
            return (int) Math.Floor(number);
        }

        public static int TruncateToInt(this double number) {
            return (int) Math.Truncate(number);
        }

        public static double Ceiling(this double number) {
            return Math.Ceiling(number);
        }

        public static double Round(this double number) {
            // Math.Round without a mode rounds halves to even, so 2.5 gives 2.
            return Math.Round(number);
        }

        public static decimal? Round(this decimal? number, int decimals) {
            return number.HasValue ? Math.Round(number.Value, decimals) : (decimal?) null;
        }

        public static int? RoundUp(this decimal? number) {
            // Rounds toward positive infinity: 2.1 gives 3 and -2.1 gives -2.
            return number.HasValue ? (int) Math.Ceiling(number.Value) : (int?) null;
        }

        public static decimal RoundUpToNextTen(this decimal number) {
            // The int cast drops the fraction first, then integer division rounds up: 23.7 becomes
            // 23, and (23 + 9) / 10 * 10 gives 30.
            return (((int) number + 9) / 10) * 10;
        }

        public static decimal RoundDownToNextTen(this decimal number) {
            // The int cast drops the fraction before flooring: 47.9 becomes 47, 4.7 floors to 4,
            // and the result is 40.
            return Math.Floor((int) number / 10m) * 10;
        }

        public static decimal? Max(decimal? first, decimal? second) {
            // Null on either side gives null, not the other value.
            return first.HasValue && second.HasValue ? Math.Max(first.Value, second.Value) : (decimal?) null;
        }

        public static decimal ToDecimal(this double number) {
            return Convert.ToDecimal(number);
        }

        public static decimal ToAbsDecimal(this decimal number) {
            return Math.Abs(number);
        }

        /// <summary>
        /// Null stays null.
        /// </summary>
        public static decimal? ToAbsDecimal(this decimal? number) {
            return number.HasValue ? Math.Abs(number.Value) : (decimal?) null;
        }

        public static double ToDouble(this decimal number) {
            return Convert.ToDouble(number);
        }

        /// <summary>
        /// Rounds to the nearest integer, halves to even: 2.5 gives 2, 3.5 gives 4.
        /// </summary>
        public static int ToInt(this double number) {
            return Convert.ToInt32(number);
        }

        public static int ToInt(this float number) {
            return Convert.ToInt32(number);
        }
    }
}
