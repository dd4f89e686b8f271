/*
 * Immutable, serializable snapshot of one open position sent from the host.
 * SmallPositionsController copies each value into the RealPosition with the same id, so the algo's
 * object always reflects the latest snapshot. Lot and pip sizes are decimals, while prices and
 * volumes are doubles.
 */
using System;
using dorlaTor.API;

namespace Mobile.CrossDomain.Messages.ToSmallDomain.Positions
{
    /// <summary>
    /// One open position as the host sees it; EntryTimeInUtc is in UTC.
    /// </summary>
    [Serializable]
    public class PositionData
    {
        /// <summary>
        /// Values are stored as given with no validation, so a null label, comment or symbol code
        /// passes through.
        /// </summary>
        public PositionData(int id, string symbolCode, TradeType tradeType, double volumeInUnits, decimal lotSize, decimal pipSize, double? takeProfit, double? stopLoss, double entryPrice, double pips, bool hasTrailingStop, StopTriggerMethod? stopLossTriggerMethod, double grossProfit, double netProfit, double swap, double commissions, DateTime entryTimeInUtc, string label, string comment)
        {
            Id = id;
            SymbolCode = symbolCode;
            TradeType = tradeType;
            VolumeInUnits = volumeInUnits;
            LotSize = lotSize;
            PipSize = pipSize;
            TakeProfit = takeProfit;
            StopLoss = stopLoss;
            EntryPrice = entryPrice;
            Pips = pips;
            HasTrailingStop = hasTrailingStop;
            StopLossTriggerMethod = stopLossTriggerMethod;
            GrossProfit = grossProfit;
            NetProfit = netProfit;
            Swap = swap;
            Commissions = commissions;
            EntryTimeInUtc = entryTimeInUtc;
            Label = label;
            Comment = comment;
        }

        public int Id { get; }

        public string SymbolCode { get; }

        public TradeType TradeType { get; }

        public double VolumeInUnits { get; }

        /// <summary>
        /// Used as the divisor for Quantity, in decimal: VolumeInUnits 150000 with LotSize 100000
        /// gives 1.5, and a LotSize of 0 gives Quantity 0 instead of an exception.
        /// </summary>
        public decimal LotSize { get; }

        public decimal PipSize { get; }

        public double? TakeProfit { get; }

        public double? StopLoss { get; }

        public double EntryPrice { get; }

        public double Pips { get; }

        public bool HasTrailingStop { get; }

        public StopTriggerMethod? StopLossTriggerMethod { get; }

        public double GrossProfit { get; }

        public double NetProfit { get; }

        public double Swap { get; }

        public double Commissions { get; }

        /// <summary>
        /// Kept in UTC; RealPosition converts it to algo time on each read.
        /// </summary>
        public DateTime EntryTimeInUtc { get; }

        public string Label { get; }

        public string Comment { get; }
    }
}
