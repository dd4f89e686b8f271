/*
 * Takes a symbol state to describe; the void return means any result shows up only as a side
 * effect.
 */
using Common.Domain.Symbols;

namespace Mobile.ViewModels.Symbols
{
    public interface ISymbolStateDescriptionService
    {
        void DescribeSymbolState(SymbolState symbolState);
    }
}
