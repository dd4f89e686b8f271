/*
 * Filter for account selectors: every account, or only live ones.
 */
namespace Mobile.ViewModels.Accounts.Selector
{
    public enum AccountSelectorFilterType
    {
        AllAccounts,
        Live
    }
}
