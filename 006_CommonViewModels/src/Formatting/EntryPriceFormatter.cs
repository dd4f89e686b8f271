/*
 * Formats entry prices with at least the symbol's digit count and up to five more decimals, always
 * in invariant culture.
 */
using System.Globalization;
using System.Linq;
using Common.Domain;

namespace Common.ViewModels.Formatting;

public class EntryPriceFormatter : IPriceFormatter
{
    private readonly string _format;

    public EntryPriceFormatter(DigitsInfo digitsInfo)
    {
        var digits = digitsInfo.Digits;

        // A non-negative digit count gives a fixed-plus-optional pattern; a negative one falls
        // back to general format.
        _format = digits >= 0
            ? GetFormatForNonZeroDigits(digits)
            : "G";
    }

    /// <summary>
    /// For 2 digits the pattern is 0.00#####: 1.5 prints as 1.50 and 1.123456789 as 1.1234568, so
    /// there are at most seven decimals.
    /// </summary>
    private static string GetFormatForNonZeroDigits(int digits) =>
        "0." + new string(Enumerable.Repeat('0', digits).ToArray()) + "#####";

    public string FormatPrice(decimal value) =>
        value.ToString(_format, CultureInfo.InvariantCulture);
}
