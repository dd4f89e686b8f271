/*
 * Declares read-only details of a strategy provider: balances, fees, currency, trader identity,
 * timestamps, Roi figures and a privacy setting, along with the PrivacySettings options.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public interface IStrategyProviderDetails
    {
        /// <summary>
        /// Balance and BalanceInUsd are separate properties; only BalanceInUsd names a fixed
        /// currency.
        /// </summary>
        decimal Balance { get; }
        decimal BalanceInUsd { get; }
        decimal CommissionRate { get; }
        string DepositCurrency { get; }
        int DepositCurrencyDigits { get; }
        string Description { get; }
        decimal Leverage { get; }
        bool IsLive { get; }
        bool LiveOnly { get; }
        long TraderLogin { get; }
        string PlantId { get; }
        string Environment { get; }
        decimal ManagementFeePercent { get; }
        /// <summary>
        /// MinInvestment is the only nullable value in these details, so callers must handle null
        /// here.
        /// </summary>
        decimal? MinInvestment { get; }
        decimal MirroringFundsInUsd { get; }
        decimal PerformanceFeePercent { get; }
        /// <summary>
        /// Both timestamps are named as UTC, but the DateTime type does not enforce a Kind.
        /// </summary>
        DateTime TraderRegistrationUtcTime { get; }
        DateTime CreationUtcTime { get; }
        decimal ProviderAllTimeTwroi { get; }
        IReadOnlyList<PeriodTWRoi> PeriodTwroi { get; }
        string UserNickname { get; }
        PlantStatus PlantStatus { get; }
        PrivacySettings PrivacySettings { get; }
    }

    /// <summary>
    /// InviteLink is 0, so an unset PrivacySettings defaults to InviteLink.
    /// </summary>
    public enum PrivacySettings
    {
        InviteLink,
        NoLimits,
    }
}
