/*
 * Settable record of one closed trade in the algo's history. Whoever fills it sets the UTC times
 * and the amounts, and the two display times are derived through the algo time service on each
 * read.
 */
using System;
using dorlaTor.API;

namespace Mobile.CrossDomain.TradeHistory
{
    /// <summary>
    /// One closed trade; the times are kept in UTC and shown in the algo's time zone.
    /// </summary>
    public class HistoricalTradeDetails : HistoricalTrade
    {
        private readonly ISmallAlgoTimeService _timeService;

        public HistoricalTradeDetails(ISmallAlgoTimeService timeService)
        {
            _timeService = timeService;
        }

        public long ClosingDealId { get; set; }

        public long PositionId { get; set; }

        public string SymbolName { get; set; }

        public TradeType TradeType { get; set; }

        public double VolumeInUnits { get; set; }

        public double Quantity { get; set; }

        public double EntryPrice { get; set; }

        public DateTime EntryTimeInUtc { get; set; }

        /// <summary>
        /// Neither algo-time property is stored: each read converts the UTC value again, so setting
        /// EntryTimeInUtc or ClosingTimeInUtc is enough.
        /// </summary>
        public DateTime EntryTime => _timeService.UtcToAlgoTime(EntryTimeInUtc);

        public double ClosingPrice { get; set; }

        public DateTime ClosingTimeInUtc { get; set; }

        public DateTime ClosingTime => _timeService.UtcToAlgoTime(ClosingTimeInUtc);

        public string Label { get; set; }

        public string Comment { get; set; }

        public double Commissions { get; set; }

        public double Swap { get; set; }

        public double Pips { get; set; }

        public double GrossProfit { get; set; }

        public double NetProfit { get; set; }

        /// <summary>
        /// Holds whatever value the filler sets; nothing here computes it from the profits.
        /// </summary>
        public double Balance { get; set; }
    }
}
