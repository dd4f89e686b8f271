/*
 * Creates a small symbol from its name.
 */
namespace Mobile.CrossDomain.SymbolsApi
{
    public interface ISmallSymbolFactory
    {
        ISmallSymbol Create(string symbolName);
    }
}
