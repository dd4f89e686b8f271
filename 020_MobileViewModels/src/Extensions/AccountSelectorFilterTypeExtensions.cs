/*
 * Turns an account selector filter choice into a repository filter over trader accounts, which a
 * repository can then use to decide which accounts pass.
 */
using System;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Collections.Filtering;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Apps.TradeApp.History;

namespace Mobile.ViewModels.Extensions
{
    public static class AccountSelectorFilterTypeExtensions
    {
        public static IRepositoryItemsFilter<ICIdTraderAccount> ToRepositoryItemsFilter(
            this AccountSelectorFilterType selectorFilterType)
        {
            switch (selectorFilterType)
            {
                case AccountSelectorFilterType.AllAccounts:
                    return new AllItemsMatchFilter<ICIdTraderAccount>();

                // Live keeps only the accounts whose IsLive is true, while AllAccounts above
                // passes every account.
                case AccountSelectorFilterType.Live:
                    return new
                        RepositoryItemsRelayFilter<ICIdTraderAccount>(
                            credentials => credentials.IsLive);

                // Any enum value without a case here, including one added later, throws rather
                // than falling back to no filtering.
                default:
                    throw new ArgumentOutOfRangeException(
                        $"Cannot create filter for account selector with {selectorFilterType}");
            }
        }
    }
}
