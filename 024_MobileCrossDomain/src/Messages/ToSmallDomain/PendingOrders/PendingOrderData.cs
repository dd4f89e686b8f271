/*
 * Immutable, serializable snapshot of one pending order that the host sends into the sandbox. The
 * constructor fixes every value and only get-only properties expose them, so a receiver never sees
 * the snapshot change after it is built. It carries stop loss and take profit both as prices and
 * as pip distances, each nullable, together with the trigger methods and the stop-limit range.
 */
using System;
using dorlaTor.API;

namespace Mobile.CrossDomain.Messages.ToSmallDomain.PendingOrders
{
    /// <summary>
    /// One pending order as the host sees it; Volume is in units.
    /// </summary>
    [Serializable]
    public class PendingOrderData
    {
        /// <summary>
        /// Arguments are stored as given with no checks, so null strings and out-of-range prices
        /// pass through unchanged.
        /// </summary>
        public PendingOrderData(long id, PendingOrderType orderType, double targetPrice, double volume, long lotSize, TradeType tradeType, string symbolCode, double? stopLoss, double? takeProfit, double? stopLossPips, double? takeProfitPips, bool hasTrailingStop, DateTime? expirationTimeInUtc, string label, string comment, StopTriggerMethod? stopLossTriggerMethod, StopTriggerMethod? stopOrderTriggerMethod, double? stopLimitRangePips)
        {
            Id = id;
            OrderType = orderType;
            TargetPrice = targetPrice;
            Volume = volume;
            LotSize = lotSize;
            TradeType = tradeType;
            SymbolCode = symbolCode;
            StopLoss = stopLoss;
            TakeProfit = takeProfit;
            StopLossPips = stopLossPips;
            TakeProfitPips = takeProfitPips;
            HasTrailingStop = hasTrailingStop;
            ExpirationTimeInUtc = expirationTimeInUtc;
            Label = label;
            Comment = comment;
            StopLossTriggerMethod = stopLossTriggerMethod;
            StopOrderTriggerMethod = stopOrderTriggerMethod;
            StopLimitRangePips = stopLimitRangePips;
        }

        public long Id { get; }

        public PendingOrderType OrderType { get; }

        public double TargetPrice { get; }

        /// <summary>
        /// Volume is in units, and dividing it by LotSize gives the quantity in lots: for example,
        /// 50000 / 100000 = 0.5.
        /// </summary>
        public double Volume { get; }

        public long LotSize { get; }

        public TradeType TradeType { get; }

        public string SymbolCode { get; }

        public double? StopLoss { get; }

        public double? TakeProfit { get; }

        public double? StopLossPips { get; }

        public double? TakeProfitPips { get; }

        public bool HasTrailingStop { get; }

        public DateTime? ExpirationTimeInUtc { get; }

        public string Label { get; }

        public string Comment { get; }

        public StopTriggerMethod? StopLossTriggerMethod { get; }

        public StopTriggerMethod? StopOrderTriggerMethod { get; }

        public double? StopLimitRangePips { get; }
    }
}
