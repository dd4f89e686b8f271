using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.SymbolsApi
{
    /// <summary>
    /// A new quote of a subscribed symbol; it only stores the prices.
    /// </summary>
    [Serializable]
    public class ChangedSymbolQuotesDataMessage : Message
    {
        public ChangedSymbolQuotesDataMessage()
            : base(MessageStrategyKind.ProcessableInDataMode)
        {
        }

        public SymbolQuoteData SymbolQuote { get; set; }
    }
}
