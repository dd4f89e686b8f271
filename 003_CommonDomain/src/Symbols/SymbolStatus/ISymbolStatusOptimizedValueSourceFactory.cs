/*
 * Declares a creator that turns a symbol into a per-dependency source of symbol status values.
 */
using Common.Domain.ValueSources;

namespace Common.Domain.Symbols.SymbolStatus
{
    public interface ISymbolStatusOptimizedValueSourceFactory
    {
        IValueSourcePerDependency<ISymbolStatus> Create(ISymbol symbolModel);
    }
}
