/*
 * Totals gross and net profit, plus a net total without closing commissions, and signals changes.
 */
using System;

namespace Common.Domain.Trading.Positions
{
    public interface IPositionProfitMonitor
    {
        decimal GetTotalGrossProfit();
        decimal GetTotalNetProfit();
        decimal GetTotalNetProfitWithoutClosingCommissions();

        event Action Changed;
    }
}
