/*
 * Thin adapter that formats a Size's Volume through SizeFormatHelper, in short form with unit
 * placement or long form with optional units; Quantity and Stake are not read.
 */
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Core.Container.Attributes;

namespace Common.ViewModels.Formatting;

[Export(InstanceKind.Single, typeof(IUnitFormatter))]
public class UnitFormatter : IUnitFormatter
{
    public string FormatToShortVolume(Size size,
        ISymbol symbol,
        bool includePostfix,
        bool unitsInTheEnd)
    {
        return SizeFormatHelper.GetShortVolume(size.Volume,
            symbol,
            includePostfix,
            unitsInTheEnd);
    }

    public string FormatToLongVolume(Size size, ISymbol symbol, bool includeUnits)
    {
        return SizeFormatHelper.ConvertToLongVolumeString(size.Volume, symbol, includeUnits);
    }
}
