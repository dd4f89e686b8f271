using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.SymbolsApi
{
    /// <summary>
    /// First quotes of the symbols just subscribed.
    /// </summary>
    [Serializable]
    public class UpdatedSymbolSubscriptionsDataMessage : Message
    {
        public UpdatedSymbolSubscriptionsDataMessage()
            : base(MessageStrategyKind.ProcessableInDataMode)
        {
        }

        public SymbolQuoteData[] SymbolQuotes { get; set; }
    }
}
