/*
 * Holds the bid and ask order book entries of one symbol. The two read-only properties are built
 * once over the internal lists, and Update clears and refills those same list instances. Filling
 * the data and notifying are separate steps: Update raises nothing, and subscribers hear of
 * changes only when RaiseUpdated is called.
 */
namespace Mobile.CrossDomain.MarketApi.MarketDepth
{
    using System;
    using System.Collections.Generic;
    using dorlaTor.API;
    using dorlaTor.API.Collections;
    using Core.Framework.Extension.Extensions;

    public class SmallMarketDepth : ISmallMarketDepth
    {
        private readonly ISafeExecuteService _safeExecuteService;
        private readonly List<MarketDepthEntry> _internalBidEntries;
        private readonly List<MarketDepthEntry> _internalAskEntries;

        public SmallMarketDepth(ISafeExecuteService safeExecuteService)
        {
            _safeExecuteService = safeExecuteService;
            _internalBidEntries = new List<MarketDepthEntry>();
            _internalAskEntries = new List<MarketDepthEntry>();
            // The wrappers are created once here; Update never assigns new lists, so the same
            // instances remain for the lifetime of the object.
            BidEntries = new ReadonlyList<MarketDepthEntry>(_internalBidEntries);
            AskEntries = new ReadonlyList<MarketDepthEntry>(_internalAskEntries);
        }

        public IReadonlyList<MarketDepthEntry> BidEntries { get; }
        public IReadonlyList<MarketDepthEntry> AskEntries { get; }
        public event Action Updated;

        /// <summary>
        /// Replaces every entry on both sides. An empty array leaves that side empty.
        /// </summary>
        public void Update(MarketDepthEntry[] bidEntries, MarketDepthEntry[] askEntries)
        {
            _internalBidEntries.Clear();
            _internalBidEntries.AddRange(bidEntries);

            _internalAskEntries.Clear();
            _internalAskEntries.AddRange(askEntries);
        }

        public void RaiseUpdated()
        {
            // The Updated event is raised inside the service's Execute under the key
            // "MarketDepth.Updated", not directly by the caller.
            _safeExecuteService.Execute("MarketDepth.Updated", () => Updated.Raise());
        }

        public override string ToString()
            => $"DoM (Bid: {BidEntries.Count} entries, Ask: {AskEntries.Count} entries)";
    }
}
