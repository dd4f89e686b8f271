using System.Collections.Generic;

namespace dorlaTor.API
{
    /// <summary>
    /// The account's closed trades.
    /// </summary>
    public interface History : IEnumerable<HistoricalTrade>
    {
        HistoricalTrade this[int index] { get; }

        int Count { get; }
    }
}
