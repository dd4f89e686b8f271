/*
 * Adapts the static SymbolNameTranslator.Translate to ISymbolNameTranslatorService, passing both
 * arguments unchanged and returning its result.
 */
namespace Mobile.LocalizedStrings.Symbols
{
    public class SymbolNameTranslatorService : ISymbolNameTranslatorService
    {
        public string Translate(string name, bool symbolSuffix)
        {
            return SymbolNameTranslator.Translate(name, symbolSuffix);
        }
    }
}
