/*
 * Builds account selector view models; the filter defaults to showing all accounts.
 */
namespace Mobile.ViewModels.Accounts.Selector
{
    public interface ILinkedAccountsSelectorViewModelFactory
    {
        ILinkedAccountsSelectorViewModel Create(AccountSelectorFilterType filterType = AccountSelectorFilterType.AllAccounts);
    }
}
