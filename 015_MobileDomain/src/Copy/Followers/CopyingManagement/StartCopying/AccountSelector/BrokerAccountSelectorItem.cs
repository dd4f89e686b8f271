/*
 * An account-selector item that wraps one trader account, set in the constructor and exposed
 * read-only through Account.
 */
using Common.Domain.CId.Account;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector
{
    public sealed class BrokerAccountSelectorItem : IAccountSelectorItem
    {
        public BrokerAccountSelectorItem(ICIdTraderAccount account)
        {
            Account = account;
        }

        public ICIdTraderAccount Account { get; }
    }
}
