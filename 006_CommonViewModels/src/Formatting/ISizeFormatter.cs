/*
 * Formats volumes and sizes for a symbol in short or long form, and raises an event carrying the
 * asset class whose formatting changed.
 */
using Common.Domain.Application.Events.Simple;
using Common.Domain.Sizes;
using Common.Domain.Symbols;

namespace Common.ViewModels.Formatting
{
    public interface ISizeFormatter
    {
        ISimpleEvent<IAssetClass> FormattingChangedEvent { get; }
        string Format(decimal volume, ISymbol symbol, bool includeVolumePostfix = true);
        string Format(decimal volume, ISymbol symbol, bool includeVolumePostfix, bool unitsInTheEnd);
        string Format(Size size, ISymbol symbol);
        string FormatWithLongVolume(Size size, ISymbol symbolModel);
    }
}
