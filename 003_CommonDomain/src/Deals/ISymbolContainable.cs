/*
 * Anything that carries an ISymbol; ISnapshot builds on it.
 */
using Common.Domain.Symbols;

namespace Common.Domain.Deals
{
    public interface ISymbolContainable
    {
        ISymbol Symbol { get; }
    }
}
