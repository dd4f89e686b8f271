/*
 * Parses typed decimal text that may use a comma or a point as the decimal mark and spaces as
 * digit groups. It first checks the text's shape with two regular expressions, then parses with a
 * culture format adjusted to match.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Core.Framework.Extension.Localization;

namespace Core.Framework.Extension.Extensions {
    public static class StringToDecimalConverter {
        private static readonly Regex _decimalValidation = new Regex(@"^[+\-]?[0-9 ]+(\.[0-9]*)?$");

        private static readonly Regex _invalidZeroAmountBeforePointRegex = new Regex(@"^[+\-]?(0)*((0){1}( )*[0-9]{1})[1-9]*(\.)?[0-9 ]*$");

        private static readonly ICurrentCultureProvider _currentCultureProvider = new CurrentCultureProvider();

        public static bool TryStringToDecimal(this string source, out decimal result, bool allowNegative = false) {
            // Commas become points, so '1,5' parses as 1.5; a null source throws here.
            string sourceToParse = source.Replace(",", ".");

            // The second pattern rejects leading zeros before another digit: '05' and '0 5' fail,
            // while '0' and '0.5' pass.
            if (!_decimalValidation.IsMatch(sourceToParse) || _invalidZeroAmountBeforePointRegex.IsMatch(sourceToParse)) {
                result = default(decimal);
                return false;
            }

            NumberStyles numberStyles = NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingWhite | NumberStyles.AllowThousands | NumberStyles.AllowTrailingWhite;

            if (allowNegative) {
                // The validation pattern allows a sign, but without this flag '-5' and '+5' still
                // fail to parse.
                numberStyles |= NumberStyles.AllowLeadingSign;
            }

            // Parsing uses the current culture's number format, with the point as decimal
            // separator and the space as group separator, matching the validation above.
            NumberFormatInfo numberFormat = (NumberFormatInfo)NumberFormatInfo.GetInstance(_currentCultureProvider.CurrentCulture).Clone();
            // The clone is writable, so changing its separators leaves the culture's own format
            // untouched.
            numberFormat.NumberDecimalSeparator = ".";
            numberFormat.NumberGroupSeparator = " ";

            return decimal.TryParse(sourceToParse, numberStyles, numberFormat, out result);
        }

        public static decimal StringToDecimal(this string source, bool allowNegative = false) {
            decimal result;

            if (TryStringToDecimal(source, out result, allowNegative)) {
                return result;
            }

            throw new FormatException("Error has occurred while parsing decimal");
        }
    }
}
