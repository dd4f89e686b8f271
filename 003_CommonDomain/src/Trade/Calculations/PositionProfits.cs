/*
 * Mutable holder of a position's gross profit, net profit and net profit without closing
 * commissions, each null when unknown. Reset clears all three and UpdateFrom copies all three from
 * another instance. Both raise Updated only after all three values have changed.
 */
using System;
using Common.Domain.Equality;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Trade.Calculations
{
    public class PositionProfits : IPositionProfits
    {
        public PositionProfits(decimal grossProfit, decimal netProfit, decimal netProfitWithoutClosingCommissions)
        {
            GrossProfit = grossProfit;
            NetProfit = netProfit;
            NetProfitWithoutClosingCommissions = netProfitWithoutClosingCommissions;
        }

        /// <summary>
        /// Leaves all three values null, which CalculateProfits uses when profit cannot be
        /// computed.
        /// </summary>
        public PositionProfits()
        {
        }

        public decimal? GrossProfit { get; private set; }

        public decimal? NetProfit { get; private set; }

        public decimal? NetProfitWithoutClosingCommissions { get; private set; }

        public event Action Updated;

        public void Reset()
        {
            GrossProfit = null;
            NetProfit = null;
            NetProfitWithoutClosingCommissions = null;
            Updated.Raise();
        }

        public void UpdateFrom(IPositionProfits other)
        {
            // Values are copied, so later changes to other are not seen here; a null other throws.
            GrossProfit = other.GrossProfit;
            NetProfit = other.NetProfit;
            NetProfitWithoutClosingCommissions = other.NetProfitWithoutClosingCommissions;
            Updated.Raise();
        }
    }
}
