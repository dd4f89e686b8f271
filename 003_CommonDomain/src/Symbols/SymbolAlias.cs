namespace Common.Domain.Symbols
{
    /// <summary>
    /// The names a symbol goes by at the analytics providers (Autochartist, Trading Central); an
    /// alias the server does not give is null.
    /// </summary>
    public class SymbolAlias
    {
        public SymbolAlias(string name, string autochartistAlias, string tradingCentralAlias)
        {
            Name = name;
            AutochartistAlias = autochartistAlias;
            TradingCentralAlias = tradingCentralAlias;
        }

        public string Name { get; }

        public string AutochartistAlias { get; }

        public string TradingCentralAlias { get; }
    }
}
