using System.Globalization;

namespace Mobile.LocalizedStrings.Symbols
{
    /// <summary>
    /// The symbol and asset name resources. In plain English a symbol name stands for itself, so
    /// only the culture is kept.
    /// </summary>
    public static class SymbolsTranslations
    {
        public static CultureInfo Culture { get; set; }
    }
}
