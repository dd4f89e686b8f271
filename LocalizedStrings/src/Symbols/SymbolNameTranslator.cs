namespace Mobile.LocalizedStrings.Symbols
{
    /// <summary>
    /// Gives the display name of a symbol or asset name. In plain English the sign form and the
    /// text form are the name itself; a missing name gives an empty string.
    /// </summary>
    public static class SymbolNameTranslator
    {
        public static string Translate(string name, bool symbolSuffix = true)
        {
            return name ?? string.Empty;
        }
    }
}
