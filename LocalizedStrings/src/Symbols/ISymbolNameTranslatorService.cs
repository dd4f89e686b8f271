namespace Mobile.LocalizedStrings.Symbols
{
    /// <summary>
    /// Container-resolved form of <see cref="SymbolNameTranslator"/>.
    /// </summary>
    public interface ISymbolNameTranslatorService
    {
        string Translate(string name, bool symbolSuffix);
    }
}
