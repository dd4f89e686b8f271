/*
 * Read-only view of one closed trade, made only of get-only properties and no methods. System is
 * imported for the two DateTime members; identifiers are long values, and every amount, price and
 * volume is a double.
 */
using System;

namespace dorlaTor.API
{
    /// <summary>
    /// One closed trade; times are in the algo's time zone.
    /// </summary>
    public interface HistoricalTrade
    {
        long ClosingDealId { get; }

        long PositionId { get; }

        string SymbolName { get; }

        TradeType TradeType { get; }

        double VolumeInUnits { get; }

        double Quantity { get; }

        double EntryPrice { get; }

        DateTime EntryTime { get; }

        double ClosingPrice { get; }

        DateTime ClosingTime { get; }

        string Label { get; }

        string Comment { get; }

        double Commissions { get; }

        double Swap { get; }

        double Pips { get; }

        double GrossProfit { get; }

        double NetProfit { get; }

        double Balance { get; }
    }
}
