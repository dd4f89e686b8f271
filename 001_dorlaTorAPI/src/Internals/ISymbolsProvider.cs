/*
 * Hands out the Symbols collection, or one Symbol looked up by name.
 */
namespace dorlaTor.API.Internals
{
    public interface ISymbolsProvider
    {
        Symbols GetSymbols();

        Symbol GetSymbol(string symbolName);
    }
}
