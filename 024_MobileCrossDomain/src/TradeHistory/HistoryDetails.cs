/*
 * History list exposed to the algo, backed by a private List that starts as a copy of the given
 * trades and only ever grows.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using dorlaTor.API;

namespace Mobile.CrossDomain.TradeHistory
{
    /// <summary>
    /// The account's closed trades in the order the host sent them; later trades are appended.
    /// </summary>
    public class HistoryDetails : History
    {
        private readonly List<HistoricalTrade> _trades;

        public HistoryDetails(IEnumerable<HistoricalTrade> historicalTrades)
        {
            // ToList copies the trades, so later changes to the source sequence are not seen; a
            // null source throws ArgumentNullException.
            _trades = historicalTrades.ToList();
        }

        public HistoricalTrade this[int index] => _trades[index];

        public int Count => _trades.Count;

        public void AddHistoricalTrades(IEnumerable<HistoricalTrade> historicalTrades)
        {
            // Appends without checking for trades that are already present.
            _trades.AddRange(historicalTrades);
        }

        public IEnumerator<HistoricalTrade> GetEnumerator()
        {
            return _trades.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
