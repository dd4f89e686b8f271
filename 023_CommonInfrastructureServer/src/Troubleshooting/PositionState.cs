/*
 * Mutable troubleshooting record for one position. Profits and times stay null until the first
 * matching event, and the defer exchanger state is refreshed on each state request.
 */
using System;

namespace Common.Infrastructure.Server.Troubleshooting
{
    public class PositionState
    {
        public long Id { get; set; }
        public decimal? NetProfit { get; set; }
        public decimal? GrossProfit { get; set; }
        public string SymbolName { get; set; }
        public DateTime? LastRecalculatedTime { get; set; }
        public DateTime? LastRecalculationNeededTime { get; set; }
        public string DeferExchangerState { get; set; }
    }
}
