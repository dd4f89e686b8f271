/*
 * Creates a per-dependency value source that converts a size into a volume for a symbol; the
 * volume may be null.
 */
using Common.Domain.Sizes;
using Common.Domain.ValueSources;

namespace Common.Domain.Symbols.Quotes.Vwap
{
    public interface IConvertSizeToVolumeValueSourceFactory
    {
        IValueSourcePerDependency<decimal?> Create(ISymbol symbolModel, Size size);
    }
}
