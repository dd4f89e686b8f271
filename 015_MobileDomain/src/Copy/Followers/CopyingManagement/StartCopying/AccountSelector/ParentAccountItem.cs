/*
 * An account-selector item holding a single trader account, fixed at construction and readable
 * through Account.
 */
using Common.Domain.CId.Account;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector
{
    public sealed class ParentAccountItem : IAccountSelectorItem
    {
        public ParentAccountItem(ICIdTraderAccount account)
        {
            Account = account;
        }

        public ICIdTraderAccount Account { get; }
    }
}
