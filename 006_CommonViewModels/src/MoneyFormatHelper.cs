/*
 * Static helpers that turn decimal money amounts into display strings. One picks a two- or
 * zero-decimal pattern by deposit asset. Another truncates or rounds up to a digit count and then
 * prints through a custom currency NumberFormatInfo. A third prints two fixed decimals.
 */
using System.Globalization;
using Common.Domain.Extensions;
using Common.Domain.Symbols;
using Common.ViewModels.Extensions;

namespace Common.ViewModels
{
    public static class MoneyFormatHelper
    {
        public const string NullString = "-";

        private const string CurrencyDecimalSeparator = ".";

        private const string CurrencySymbol = "";

        private const string CurrencyGroupSeparator = "";

        private const int CurrencyNegativePattern = 1;

        private const string FormatKind = "C";

        /// <summary>
        /// JPY deposit assets get whole numbers (n0); every other asset gets two decimals (n2).
        /// </summary>
        public static string GetMoneyWithCurrencyFormatString(string depositAsset)
        {
            if (Asset.IsJPY(depositAsset))
            {
                return "{0:n0}";
            }

            return "{0:n2}";
        }

        public static string FormatMoneyWithCurrency(decimal value, string depositAsset)
        {
            return string.Format(GetMoneyWithCurrencyFormatString(depositAsset), value).UseNonBreakingSpace();
        }

        public static string FormatMoneyWithPrecisionAndGroupSeparator(decimal value, int digits,
            string groupSeparator = CurrencyGroupSeparator, bool isRoundUp = false)
        {
            if (isRoundUp)
            {
                value = value.RoundToBiggest(digits);
            }
            else
            {
                value = value.Truncate(digits);
            }

            // Zero digits bypass the custom NumberFormatInfo and use n0 under the current culture,
            // so groupSeparator is not applied in this branch.
            if (digits == 0)
            {
                return string.Format("{0:n0}", value);
            }

            // An empty currency symbol and negative pattern 1 make "C" print a bare signed number;
            // with digits 2 and an empty group separator, -1234.5 arriving here prints as
            // -1234.50.
            var info = new NumberFormatInfo
            {
                CurrencyDecimalSeparator = CurrencyDecimalSeparator,
                CurrencyDecimalDigits = digits,
                CurrencySymbol = CurrencySymbol,
                CurrencyGroupSeparator = groupSeparator,
                CurrencyNegativePattern = CurrencyNegativePattern
            };

            return value.ToString(FormatKind, info);
        }
        
        public static string FormatMoneyWithCents(decimal value)
        {
            return string.Format("{0:n2}", value).UseNonBreakingSpace();
        }
    }
}
