/*
 * Mutable open-position object given to the algo. SmallPositionsController writes every settable
 * value from each host snapshot, Close sends its request through the shared NewTrade instance, and
 * EntryTime is shown through the algo time service.
 */
using System;
using dorlaTor.API;

namespace Mobile.CrossDomain.Positions
{
    /// <summary>
    /// An open position of the account as the algo sees it. The host's updates overwrite its
    /// fields, so an algo holding the object always reads current values.
    /// </summary>
    public class RealPosition : Position
    {
        private readonly NewTrade _trade;
        private readonly ISmallAlgoTimeService _timeService;

        public RealPosition(NewTrade trade, ISmallAlgoTimeService timeService)
        {
            _trade = trade;
            _timeService = timeService;
        }

        public int Id { get; set; }

        public string SymbolName { get; set; }

        public TradeType TradeType { get; set; }

        public double VolumeInUnits { get; set; }

        /// <summary>
        /// The controller sets this from volume and lot size; it is not derived here. For example,
        /// 150000 units at lot size 100000 gives 1.5.
        /// </summary>
        public double Quantity { get; set; }

        public double EntryPrice { get; set; }

        public DateTime EntryTimeInUtc { get; set; }

        /// <summary>
        /// Computed from the UTC value on each read and never stored.
        /// </summary>
        public DateTime EntryTime => _timeService.UtcToAlgoTime(EntryTimeInUtc);

        public double? StopLoss { get; set; }

        public double? TakeProfit { get; set; }

        public double Pips { get; set; }

        public bool HasTrailingStop { get; set; }

        public StopTriggerMethod? StopLossTriggerMethod { get; set; }

        public double GrossProfit { get; set; }

        public double NetProfit { get; set; }

        public double Swap { get; set; }

        public double Commissions { get; set; }

        public string Label { get; set; }

        public string Comment { get; set; }

        public TradeResult Close()
        {
            // Always requests the full current volume, so a partial amount cannot be passed
            // through this method.
            return _trade.ClosePosition(this, VolumeInUnits);
        }

        public override string ToString()
        {
            return $"PID{Id} {TradeType} {VolumeInUnits} {SymbolName} @ {EntryPrice}";
        }
    }
}
