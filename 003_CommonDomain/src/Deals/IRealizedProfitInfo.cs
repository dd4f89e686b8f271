/*
 * Realized profit totals in a deposit asset: deal count, swap, total commission and its parts,
 * gross profit and net profit.
 */
using Common.Domain.Sizes;
using Common.Domain.Symbols;

namespace Common.Domain.Deals
{
    public interface IRealizedProfitInfo
    {
        IAsset DepositAsset { get; }

        int DealCount { get; }

        decimal Swap { get; }

        /// <summary>
        /// TotalCommission sits beside its broker, copy trading and partner parts, and the
        /// interface does not enforce that they sum.
        /// </summary>
        decimal TotalCommission { get; }

        decimal BrokerCommission { get; }

        decimal CopyTradingCommission { get; }

        decimal PartnerCommission { get; }

        decimal GrossProfit { get; }

        decimal NetProfit { get; }
    }
}
