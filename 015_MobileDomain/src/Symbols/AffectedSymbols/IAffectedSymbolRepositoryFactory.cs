/*
 * Creates an affected symbol repository for one currency string.
 */
namespace Mobile.Domain.Symbols.AffectedSymbols
{
    public interface IAffectedSymbolRepositoryFactory
    {
        IAffectedSymbolRepository Create(string currency);
    }
}
