/*
 * Holds one trader account's fixed identity together with its changeable trading state, and
 * signals listeners through Updated after that state changes. The constructor sets the login, ids,
 * plant, environment, broker, live flag, registration time and limited-risk flag, and these never
 * change afterwards. UpdateFrom replaces every other property at once, while UpdateBalance and
 * UpdateBalanceIfNeeded change only the balance. The three update paths decide differently when to
 * raise Updated: UpdateFrom always raises it, UpdateBalance raises it only when the value differs,
 * and UpdateBalanceIfNeeded raises it only for a newer version.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Equality;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.CId.Account
{
	public class CIdTraderAccount : ICIdTraderAccount, IUpdatable<ICIdTraderAccount>, INotifyUpdated
	{
		/// <summary>
		/// Highest balance version accepted so far by UpdateBalanceIfNeeded. Only the constructor
		/// and that method touch it, so UpdateFrom and UpdateBalance change Balance without moving
		/// it.
		/// </summary>
		private long _balanceVersion;

		public CIdTraderAccount(
			long pellaroTraderAccountId,
			long traderLogin,
			string accountName,
			string plantId,
			string environment,
			decimal? balance,
			bool isOnline,
			string brokerName,
			string brokerTitle,
			string depositCurrency,
			uint depositCurrencyDigits,
			int leverage,
			bool isLive,
			DateTime traderRegistrationTimestamp,
			AccountType accountType,
			AccountStatus accountStatus,
			AccountAccessRights accountAccessRights,
			bool isSwapFree,
			bool isLimitedRisk,
			long? parentAccountId,
			long? traderId,
			bool isGroupEnabled,
			bool isFollowingEnabledInGroup,
			bool isHidden)
		{
			TraderRegistrationTimestamp = traderRegistrationTimestamp;
			AccountType = accountType;
			AccountStatus = accountStatus;
			AccountAccessRights = accountAccessRights;
			IsLive = isLive;
			Leverage = leverage;
			DepositCurrency = depositCurrency;
			DepositCurrencyDigits = (int)depositCurrencyDigits;
			BrokerTitle = brokerTitle;
			BrokerName = brokerName;
			IsOnline = isOnline;
			Balance = balance;
			// Starting at 0 means the first versioned update is accepted only if its version is at
			// least 1.
			_balanceVersion = 0;
			PlantId = plantId;
			Environment = environment;
			TraderLogin = traderLogin;
			AccountName = accountName;
			PellaroTraderAccountId = pellaroTraderAccountId;
			IsSwapFree = isSwapFree;
			IsLimitedRisk = isLimitedRisk;
			ParentAccountId = parentAccountId;
			TraderId = traderId;
			IsGroupEnabled = isGroupEnabled;
			IsFollowingEnabledInGroup = isFollowingEnabledInGroup;
			IsHidden = isHidden;
		}

		
		public event Action Updated;

	    public long PellaroTraderAccountId { get; }

		public long TraderLogin { get; }

		public string AccountName { get; private set; }

		public string PlantId { get; }

		public string Environment { get; }

	    public bool IsLimitedRisk { get; }

	    public bool IsHidden { get; private set; }

        public decimal? Balance { get; private set; }

        public bool IsOnline { get; private set; }

        public string BrokerName { get; }

        public string BrokerTitle { get; }

        public string DepositCurrency { get; private set; }

		public int DepositCurrencyDigits { get; private set; }

		public int Leverage { get; private set; }

        public bool IsLive { get; }

        public DateTime TraderRegistrationTimestamp { get; }

		public AccountType AccountType { get; private set; }

	    public AccountStatus AccountStatus { get; private set; }

        public AccountAccessRights AccountAccessRights { get; private set; }

		public bool IsSwapFree { get; private set; }

		public long? ParentAccountId { get; private set; }

	    public long? TraderId { get; private set; }

	    public bool IsGroupEnabled { get; private set; }

	    public bool IsFollowingEnabledInGroup { get; private set; }

        /// <summary>
        /// Copies all settable properties from the other account and leaves the constructor-only
        /// identity properties alone. It raises Updated even when nothing changed, and it does not
        /// touch _balanceVersion.
        /// </summary>
        public void UpdateFrom(ICIdTraderAccount otherAccount)
        {
            Balance = otherAccount.Balance;
            IsOnline = otherAccount.IsOnline;
            DepositCurrency = otherAccount.DepositCurrency;
            DepositCurrencyDigits = otherAccount.DepositCurrencyDigits;
            Leverage = otherAccount.Leverage;
            AccountStatus = otherAccount.AccountStatus;
            AccountAccessRights = otherAccount.AccountAccessRights;
			IsSwapFree = otherAccount.IsSwapFree;
			ParentAccountId = otherAccount.ParentAccountId;
		    TraderId = otherAccount.TraderId;
		    IsGroupEnabled = otherAccount.IsGroupEnabled;
		    IsFollowingEnabledInGroup = otherAccount.IsFollowingEnabledInGroup;
		    IsHidden = otherAccount.IsHidden;
		    AccountName = otherAccount.AccountName;
		    AccountType = otherAccount.AccountType;
            Updated.Raise();
        }

        public void UpdateBalance(decimal? balance)
		{
			// Nullable comparison: null against null counts as equal and is ignored, while null
			// against a value counts as a change.
			if (Balance == balance)
			{
				return;
			}

			Balance = balance;
			Updated.Raise();
		}

		/// <summary>
		/// Applies a balance only if its version is newer than the last one accepted, which drops
		/// stale or repeated pushes. For example, with 5 stored, versions 4 and 5 are ignored and 6
		/// is stored. Updated is raised even when the new balance equals the old one.
		/// </summary>
		public void UpdateBalanceIfNeeded(decimal balance, long balanceVersion)
		{
			if (balanceVersion <= _balanceVersion)
			{
				return;
			}

			_balanceVersion = balanceVersion;
			Balance = balance;
			Updated.Raise();
		}
	}
}
