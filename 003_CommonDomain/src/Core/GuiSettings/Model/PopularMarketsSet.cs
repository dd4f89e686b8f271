namespace Core.GuiSettings.Model
{
    /// <summary>
    /// The popular symbols, in order, for the countries listed.
    /// </summary>
    public class PopularMarketsSet
    {
        public string[] CountriesAlpha2Codes { get; set; }
        public string[] OrderedSymbolNames { get; set; }
    }
}
