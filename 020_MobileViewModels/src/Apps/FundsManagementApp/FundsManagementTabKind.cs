/*
 * Funds-management tab kinds. Undefined is first, so it is the default value.
 */
namespace Mobile.ViewModels.Apps.FundsManagementApp
{
    public enum FundsManagementTabKind
    {
        Undefined,
        Withdrawal,
        Deposits
    }
}
