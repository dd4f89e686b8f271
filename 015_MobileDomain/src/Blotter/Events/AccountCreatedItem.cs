/*
 * Immutable blotter entry for a newly created trading account. It carries the login, live flag,
 * deposit currency, leverage and account type, on top of the id, time and analytic type kept by
 * BlotterItemBase.
 */
using System;
using Common.Domain.Account;

namespace Mobile.Domain.Blotter.Events
{
    public class AccountCreatedItem : BlotterItemBase, IAccountCreatedItem
    {
        /// <summary>
        /// Qualified with Events so the initializer names the BlotterItemType type rather than this
        /// field of the same name; the constructor passes this value to the base as the item type.
        /// </summary>
        public static readonly BlotterItemType BlotterItemType = Events.BlotterItemType.AccountCreated;

        public AccountCreatedItem(
            long dynamicAndNotUniqueId,
            DateTime utcItemTime,
            string analyticItemType,
            long traderLogin,
            bool live,
            string depositCurrency,
            decimal leverage,
            AccountType traderAccountType)
            : base(dynamicAndNotUniqueId, BlotterItemType, utcItemTime, analyticItemType)
        {
            TraderLogin = traderLogin;
            Live = live;
            DepositCurrency = depositCurrency;
            Leverage = leverage;
            TraderAccountType = traderAccountType;
        }

        public long TraderLogin { get; }
        public bool Live { get; }
        public string DepositCurrency { get; }
        public decimal Leverage { get; }
        public AccountType TraderAccountType { get; }
    }
}
