/*
 * Money formatting contract. Its methods differ in precision, trimming of trailing zeroes, group
 * separators and rounding up, and in whether units are prefixed as a sign or as text.
 */
namespace Common.ViewModels.Formatting
{
    public interface IMoneyFormatter
    {
        string Format(decimal value, bool alwaysWithCents, string units);
        string FormatWithPrecision(decimal value, int digits);
        string FormatWithPrecisionTrimTrailingZeroes(decimal value,int digits);
        string FormatWithPrecisionAndPrefixAsSign(decimal value, string units, int digits);
        /// <summary>
        /// Same as the precision-and-sign variant, except that the digits argument may be null.
        /// </summary>
        string FormatWithOptionalPrecisionAndPrefixAsSign(decimal value, string units, int? digits);

        string FormatWithPrefixAsSign(decimal value, string units);


        string FormatWithPrefixAsText(decimal value, string units);

        string FormatWithPrecisionAndGroupSeparatorAndPrefixAsSign(decimal value, string units, int digits);

        string FormatWithPrecisionRoundUpAndPrefixAsSign(decimal value, string units, int digits);
    }
}
