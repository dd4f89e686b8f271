/*
 * Formats money amounts for display, delegating the number to MoneyFormatHelper. The prefixed
 * variants put the translated currency symbol or name in front, joined by a non-breaking space.
 * Precision comes from the caller, defaults to two in the optional variant, or is left to the
 * helper.
 */
using Common.Domain;
using Core.Container.Attributes;
using JetBrains.Annotations;
using Mobile.LocalizedStrings.Symbols;

namespace Common.ViewModels.Formatting;

[Export(InstanceKind.Single, typeof(IMoneyFormatter))]
public class MoneyFormatter : IMoneyFormatter
{
    /// <summary>
    /// A non-breaking space keeps the symbol and the amount on one line.
    /// </summary>
    private const string NbspChar = "\u00A0";
    /// <summary>
    /// Used only when an optional precision is null.
    /// </summary>
    private const int CurrencyPrecision = 2;

    /// <summary>
    /// With alwaysWithCents, units are ignored and the cents form is used.
    /// </summary>
    public string Format(decimal value, bool alwaysWithCents, [CanBeNull] string units)
    {
        return alwaysWithCents
            ? MoneyFormatHelper.FormatMoneyWithCents(value)
            : Format(value, units);
    }

    public string FormatWithPrecision(decimal value, int digits)
    {
        // Passes an empty group separator.
        return MoneyFormatHelper.FormatMoneyWithPrecisionAndGroupSeparator(value, digits, "");
    }

    /// <summary>
    /// Trims trailing zeroes of the fraction, and the point when nothing follows it, so "10.00" becomes "10".
    /// </summary>
    public string FormatWithPrecisionTrimTrailingZeroes(decimal value, int digits)
    {
        var formatted = MoneyFormatHelper.FormatMoneyWithPrecisionAndGroupSeparator(value, digits, "");
        // The guard matters: with 0 digits there is no fraction, and trimming zeros would turn
        // "100" into "1".
        return digits > 0
            ? formatted.TrimEnd('0').TrimEnd('.')
            : formatted;
    }

    public string FormatWithPrecisionAndPrefixAsSign(decimal value, [NotNull] string units, int digits)
    {
        // Result is the translated symbol, a non-breaking space, then the amount at the given
        // precision.
        return SymbolNameTranslator.Translate(units) + NbspChar + FormatWithPrecision(value, digits);
    }

    public string FormatWithOptionalPrecisionAndPrefixAsSign(decimal value, [NotNull] string units, int? digits)
    {
        return
            FormatWithPrecisionAndPrefixAsSign(value, units, digits ?? CurrencyPrecision);
    }

    public string FormatWithPrefixAsSign(decimal value, [CanBeNull] string units)
    {
        return SymbolNameTranslator.Translate(units) + NbspChar + Format(value, units);
    }

    public string FormatWithPrefixAsText(decimal value, string units)
    {
        // Same layout as the sign variant, but false is passed to the translator.
        return SymbolNameTranslator.Translate(units, false) + NbspChar + Format(value, units);
    }

    public string FormatWithPrecisionAndGroupSeparatorAndPrefixAsSign(decimal value, string units, int digits)
    {
        // The non-breaking space is also the group separator, so no part of the string can wrap.
        return
            SymbolNameTranslator.Translate(units) + NbspChar
            + FormatWithPrecisionAndGroupSeparator(value, digits, NbspChar);
    }

    public string FormatWithPrecisionRoundUpAndPrefixAsSign(decimal value, string units, int digits)
    {
        // Same layout, with the amount rounded up by the helper.
        return
            SymbolNameTranslator.Translate(units) + NbspChar
            + MoneyFormatHelper.FormatMoneyWithPrecisionAndGroupSeparator(value, digits, "", isRoundUp: true);
    }

    /// <summary>
    /// This two-parameter overload is what the prefix methods bind to, not the public
    /// three-parameter Format.
    /// </summary>
    private static string Format(decimal value, [CanBeNull] string units)
    {
        return MoneyFormatHelper.FormatMoneyWithCurrency(value, units);
    }

    private static string FormatWithPrecisionAndGroupSeparator(decimal value, int digits, string groupSeparator)
    {
        return
            MoneyFormatHelper.FormatMoneyWithPrecisionAndGroupSeparator(value, digits, groupSeparator);
    }
}
