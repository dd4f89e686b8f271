/*
 * Mutable pending-order object handed to the algo. Its setters are filled from host data, its
 * actions go back through the shared NewTrade instance, and its times are shown through the algo
 * time service.
 */
using System;
using dorlaTor.API;
using Mobile.CrossDomain.Extensions;

namespace Mobile.CrossDomain.PendingOrders
{
    /// <summary>
    /// A pending order of the account as the algo sees it. The host's updates overwrite its
    /// fields, so an algo holding the object always reads current values.
    /// </summary>
    public class RealPendingOrder : PendingOrder
    {
        private readonly NewTrade _trade;
        private readonly ISmallAlgoTimeService _timeService;

        public RealPendingOrder(NewTrade trade, ISmallAlgoTimeService timeService)
        {
            _trade = trade;
            _timeService = timeService;
        }

        public int Id { get; set; }

        public string SymbolName { get; set; }

        public TradeType TradeType { get; set; }

        public PendingOrderType OrderType { get; set; }

        public double VolumeInUnits { get; set; }

        public long LotSize { get; set; }

        /// <summary>
        /// Computed on every read as units per lot, e.g. 25000 / 100000 = 0.25. The division is
        /// done in double, so a LotSize of 0 gives infinity or NaN instead of an exception.
        /// </summary>
        public double Quantity => VolumeInUnits / LotSize;

        public double TargetPrice { get; set; }

        public double? StopLoss { get; set; }

        public double? StopLossPips { get; set; }

        public double? TakeProfit { get; set; }

        public double? TakeProfitPips { get; set; }

        public DateTime? ExpirationTimeInUtc { get; set; }

        /// <summary>
        /// Converted from the stored UTC value each time it is read, so only ExpirationTimeInUtc is
        /// ever set.
        /// </summary>
        public DateTime? ExpirationTime => ExpirationTimeInUtc.ToAlgoTime(_timeService);

        public bool HasTrailingStop { get; set; }

        public StopTriggerMethod? StopLossTriggerMethod { get; set; }

        public StopTriggerMethod? StopOrderTriggerMethod { get; set; }

        public double? StopLimitRangePips { get; set; }

        public string Label { get; set; }

        public string Comment { get; set; }

        public TradeResult Cancel()
        {
            // Passes this object itself to the trade service, so the service sees the order's
            // values as they stand at the time of the call.
            return _trade.CancelPendingOrder(this);
        }

        public override string ToString()
        {
            return $"PID{Id} {OrderType} {TradeType} {VolumeInUnits} {SymbolName} @ {TargetPrice}";
        }
    }
}
