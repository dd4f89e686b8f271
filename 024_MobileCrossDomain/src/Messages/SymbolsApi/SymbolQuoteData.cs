using System;

namespace Mobile.CrossDomain.Messages.SymbolsApi
{
    /// <summary>
    /// The current quote of one symbol.
    /// </summary>
    [Serializable]
    public class SymbolQuoteData
    {
        public string SymbolName { get; set; }

        public double Bid { get; set; }

        public double Ask { get; set; }
    }
}
