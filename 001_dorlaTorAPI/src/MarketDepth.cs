using System;
using dorlaTor.API.Collections;

namespace dorlaTor.API
{
    /// <summary>
    /// The order book of one symbol.
    /// </summary>
    public interface MarketDepth
    {
        IReadonlyList<MarketDepthEntry> BidEntries { get; }

        IReadonlyList<MarketDepthEntry> AskEntries { get; }

        event Action Updated;
    }
}
