/*
 * Sums realized results over a set of deals for one deposit asset: deal count, swap, each
 * commission kind, gross profit and net profit. The deals sequence is enumerated once, in the
 * constructor, and an empty sequence leaves every total at zero.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Common.Domain.Symbols;

namespace Common.Domain.Deals {
    public class RealizedProfitInfo : IRealizedProfitInfo {
        public RealizedProfitInfo([NotNull] IAsset depositAsset, [NotNull] IEnumerable<IBaseDeal> deals) {
            DepositAsset = depositAsset;

            // Values are added as each deal holds them, with no currency conversion.
            foreach (var deal in deals) {
                DealCount++;
                Swap += deal.Swap;
                TotalCommission += deal.Commissions.TotalCommission;
                BrokerCommission += deal.Commissions.BrokerCommission;
                CopyTradingCommission += deal.Commissions.CopyTradingCommission;
                PartnerCommission += deal.Commissions.PartnerCommission;
                GrossProfit += deal.GrossProfit;
                NetProfit += deal.NetProfit;
            }
        }

        public IAsset DepositAsset { get; }


        public int DealCount { get; }
        public decimal Swap { get; }
        public decimal TotalCommission { get; }
        public decimal BrokerCommission { get; }
        public decimal CopyTradingCommission { get; }
        public decimal PartnerCommission { get; }
        public decimal GrossProfit { get; }
        public decimal NetProfit { get; }
    }
}
