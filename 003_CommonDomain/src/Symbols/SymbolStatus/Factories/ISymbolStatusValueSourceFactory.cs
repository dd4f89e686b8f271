/*
 * Declares two creators of per-dependency symbol status sources: one builds from a given symbol,
 * the other needs no input.
 */
using Common.Domain.ValueSources;

namespace Common.Domain.Symbols.SymbolStatus.Factories
{
    public interface ISymbolStatusValueSourceFactory
    {
        IValueSourcePerDependency<ISymbolStatus> CreateValueSource(ISymbol symbolModel);
        IValueSourcePerDependency<ISymbolStatus> CreateAbsentConstantValueSource();
    }
}
