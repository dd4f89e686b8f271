/*
 * Immutable details of a strategy provider: balances, fees, currency, leverage, live flags,
 * identity, nickname, privacy and plant status, plus time-weighted ROI per period. The constructor
 * stores every value as given, without validation or conversion. Only ProviderAllTimeTwroi is
 * computed, and it is recomputed from the period list on each read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Copy.PlantStatuses;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public class StrategyProviderDetails : IStrategyProviderDetails
    {
        public StrategyProviderDetails(decimal balance, decimal balanceInUsd, decimal commissionRate, string depositCurrency, int depositCurrencyDigits, string description, decimal leverage, bool isLive, bool liveOnly, long traderLogin, string plantId, string environment, decimal managementFeePercent,
            decimal? minInvestment, decimal mirroringFundsInUsd, decimal performanceFeePercent, DateTime traderRegistrationUtcTime, DateTime creationUtcTime, IReadOnlyList<PeriodTWRoi> periodTwroi, string userNickname, PlantStatus plantStatus, PrivacySettings privacySettings)
        {
            Balance = balance;
            BalanceInUsd = balanceInUsd;
            CommissionRate = commissionRate;
            DepositCurrency = depositCurrency;
            DepositCurrencyDigits = depositCurrencyDigits;
            Description = description;
            Leverage = leverage;
            IsLive = isLive;
            LiveOnly = liveOnly;
            TraderLogin = traderLogin;
            PlantId = plantId;
            Environment = environment;
            ManagementFeePercent = managementFeePercent;
            MinInvestment = minInvestment;
            MirroringFundsInUsd = mirroringFundsInUsd;
            PerformanceFeePercent = performanceFeePercent;
            TraderRegistrationUtcTime = traderRegistrationUtcTime;
            CreationUtcTime = creationUtcTime;
            PeriodTwroi = periodTwroi;
            UserNickname = userNickname;
            PlantStatus = plantStatus;
            PrivacySettings = privacySettings;
        }

        public bool LiveOnly { get; }
        public decimal Balance { get; }
        public decimal BalanceInUsd { get; }
        public decimal CommissionRate { get; }
        public string DepositCurrency { get; }
        public int DepositCurrencyDigits { get; }
        public string Description { get; }
        public decimal Leverage { get; }
        public bool IsLive { get; }
        public long TraderLogin { get; }
        public string PlantId { get; }
        public string Environment { get; }
        public decimal ManagementFeePercent { get; }
        /// <summary>
        /// Nullable, unlike the other amounts; a null is kept as given rather than being turned
        /// into zero.
        /// </summary>
        public decimal? MinInvestment { get; }
        public decimal MirroringFundsInUsd { get; }
        public decimal PerformanceFeePercent { get; }
        public DateTime TraderRegistrationUtcTime { get; }
        public DateTime CreationUtcTime { get; }
        /// <summary>
        /// Picks the entry whose period is All and returns its Roi; if there is no such entry, or
        /// its Roi is null, the result is 0. SingleOrDefault throws when more than one All entry
        /// exists, and a null period list also throws. Example: entries for two periods, one of
        /// them All with Roi 0.25, give 0.25.
        /// </summary>
        public decimal ProviderAllTimeTwroi => PeriodTwroi.SingleOrDefault(periodRoi => periodRoi.TimeFrameRoi == Copy.Roi.StrategyRoiPeriod.All)?.Roi ?? 0.0M;
        /// <summary>
        /// Kept as given; the All entry may sit at any position in it.
        /// </summary>
        public IReadOnlyList<PeriodTWRoi> PeriodTwroi { get; }
        public string UserNickname { get; }
        public PlantStatus PlantStatus { get; }
        public PrivacySettings PrivacySettings { get; }
    }
}
