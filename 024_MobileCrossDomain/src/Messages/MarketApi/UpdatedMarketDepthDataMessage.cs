/*
 * Carries a symbol's bid and ask depth entries as two arrays under the ProcessableInDataMode
 * strategy. The arrays are stored by reference, so later changes by the sender are seen by
 * readers.
 */
using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.MarketApi
{
    /// <summary>
    /// The whole order book of a symbol.
    /// </summary>
    [Serializable]
    public class UpdatedMarketDepthDataMessage : Message
    {
        /// <summary>
        /// Nothing is checked here; a null name or array is kept as null.
        /// </summary>
        public UpdatedMarketDepthDataMessage(string symbolName, MarketDepthEntryData[] bidEntries, MarketDepthEntryData[] askEntries)
            : base(MessageStrategyKind.ProcessableInDataMode)
        {
            SymbolName = symbolName;
            BidEntries = bidEntries;
            AskEntries = askEntries;
        }

        public string SymbolName { get; }

        public MarketDepthEntryData[] BidEntries { get; }

        public MarketDepthEntryData[] AskEntries { get; }
    }
}
