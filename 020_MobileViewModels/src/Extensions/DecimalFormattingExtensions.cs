using System;

namespace Mobile.ViewModels.Extensions
{
    public static class DecimalFormattingExtensions
    {
        private static readonly string[] PowerPrefixes = { string.Empty, "K", "M", "B", "T" };

        /// <summary>
        /// Divides by 1000 while the amount has thousands to spare and adds the matching prefix,
        /// rounded to the given digits with trailing zeros dropped: 1234567 with 2 digits gives
        /// "1.23M", 950 gives "950".
        /// </summary>
        public static string ToAmountWithPowerPrefixString(this decimal amount, int digits)
        {
            var power = 0;
            while (Math.Abs(amount) >= 1000m && power < PowerPrefixes.Length - 1)
            {
                amount /= 1000m;
                power++;
            }

            var format = digits > 0 ? "0." + new string('#', digits) : "0";

            return Math.Round(amount, digits).ToString(format) + PowerPrefixes[power];
        }
    }
}
