/*
 * Immutable strategy description carried by the strategy-created and strategy-changed blotter
 * items. It holds the ROI series, all-time TWROI rate, deposit currency, provider name and id,
 * optional minimum investment and fee terms, and the provider's trader credentials.
 */
using System.Collections.Generic;
using Common.Domain.Account;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Domain.Blotter.Events
{
    public sealed class CopyStrategyEventInfo : ICopyStrategyEventInfo
    {
        /// <summary>
        /// The volumeFeeInUsd parameter is stored as VolumeFee, so its USD unit is recorded only in
        /// the parameter name and the property's summary.
        /// </summary>
        public CopyStrategyEventInfo(
            IReadOnlyList<Roi> rois,
            decimal allTimeTwroiRate,
            string depositCurrency,
            string strategyProviderName,
            long strategyProviderId,
            decimal? minInvestment,
            decimal? managementFeeInPercent,
            decimal? performanceFeeInPercent,
            decimal?  volumeFeeInUsd,
            ITraderCredentials traderCredentials
        )
        {
            Rois = rois;
            AllTimeTwroiRate = allTimeTwroiRate;
            DepositCurrency = depositCurrency;
            StrategyProviderName = strategyProviderName;
            StrategyProviderId = strategyProviderId;
            MinInvestment = minInvestment;
            ManagementFeeInPercent = managementFeeInPercent;
            PerformanceFeeInPercent = performanceFeeInPercent;
            VolumeFee = volumeFeeInUsd;
            TraderCredentials = traderCredentials;
        }

        public IReadOnlyList<Roi> Rois { get; }
        public decimal AllTimeTwroiRate { get; }
        public string DepositCurrency { get; }
        public string StrategyProviderName { get; }
        public long StrategyProviderId { get; }
        /// <summary>
        /// This and the three fee values are nullable, so a consumer can tell an unset term from a
        /// zero one.
        /// </summary>
        public decimal? MinInvestment { get; }
        public decimal? ManagementFeeInPercent { get; }
        public decimal? PerformanceFeeInPercent { get; }
        /// <summary>
        /// In USD
        /// </summary>
        public decimal? VolumeFee { get;  }
        public ITraderCredentials TraderCredentials { get; }
    }
}
