/*
 * Formats a symbol's size as short volume text, with postfix and unit-position options, or as long
 * volume text.
 */
using Common.Domain.Sizes;
using Common.Domain.Symbols;

namespace Common.ViewModels.Formatting
{
    public interface IUnitFormatter
    {
        string FormatToShortVolume(Size size, ISymbol symbol, bool includePostfix, bool unitsInTheEnd);
        string FormatToLongVolume(Size size, ISymbol symbol, bool includeUnits);
    }
}
