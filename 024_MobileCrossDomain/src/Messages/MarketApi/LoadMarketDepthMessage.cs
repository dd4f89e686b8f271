using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.MarketApi
{
    /// <summary>
    /// Asks the host for the order book of a symbol.
    /// </summary>
    [Serializable]
    public class LoadMarketDepthMessage : Message
    {
        public LoadMarketDepthMessage(string symbolName)
            : base(MessageStrategyKind.Default)
        {
            SymbolName = symbolName;
        }

        public string SymbolName { get; }
    }
}
