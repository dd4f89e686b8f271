/*
 * Account record with identity, broker, balance, leverage, status, access and group fields,
 * updatable in place through IUpdatable of its own type.
 */
using Common.Domain.Account;
using Common.Domain.Equality;
using System;

namespace Common.Domain.CId.Account
{
    public interface ICIdTraderAccount : IUpdatable<ICIdTraderAccount>
    {
        long PellaroTraderAccountId { get; }
        long TraderLogin { get; }
        string AccountName { get; }
        string PlantId { get; }
        string Environment { get; }
        bool IsLimitedRisk { get; }
        bool IsHidden { get; }
        /// <summary>
        /// Nullable, so an unknown balance is null rather than zero; UpdateBalance accepts null as
        /// well.
        /// </summary>
        decimal? Balance { get; }
        bool IsOnline { get; }
        string BrokerName { get; }
        string BrokerTitle { get; }
        string DepositCurrency { get; }
        int DepositCurrencyDigits { get; }
        /// <summary>
        /// An int here, while ITradingAccountInfo.Leverage is a decimal, so conversions between the
        /// two need care.
        /// </summary>
        int Leverage { get; }
        bool IsLive { get; }
        DateTime TraderRegistrationTimestamp { get; }
        AccountType AccountType { get; }
        AccountStatus AccountStatus { get; }
        AccountAccessRights AccountAccessRights { get; }
        bool IsSwapFree { get; }

        /// <summary>
        /// ParentAccountId and TraderId are nullable, so an account may lack either one.
        /// </summary>
        long? ParentAccountId { get; }

        long? TraderId { get; }

        bool IsGroupEnabled { get; }

        bool IsFollowingEnabledInGroup { get; }

        void UpdateBalance(decimal? balance);
        /// <summary>
        /// Unlike UpdateBalance, this takes a non-null balance along with a version number.
        /// </summary>
        void UpdateBalanceIfNeeded(decimal balance, long balanceVersion);
    }
}
