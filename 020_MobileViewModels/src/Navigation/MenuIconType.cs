/*
 * Icon identifiers for menu items, used as nullable values in IMenuItemViewModelBase. The names
 * are used exactly as written, so renaming a member changes what ToString produces for it.
 */
namespace Mobile.ViewModels.Navigation
{
    public enum MenuIconType
    {
        CreateOrder,
        CreateAlert,
        Search,
        Settings,
        Chat,
        Profile,
        BecomeProvider,
        Deposit,
        Withdrawal,
        ChangeLeverage,
        Share,
        Tutorial,
        SignOut,
        about,
        account,
        accountList,
        accountStatistics,
        close,
        copy,
        copyManage,
        copyMonitoring,
        digest,
        editWatchList,
        help,
        manageAccounts,
        security
    }
}
