/*
 * An IMobileCommand under its own name, adding nothing.
 */
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Navigation.Items.DepositWithdraw
{
    public interface IShowFundsManagementCommand : IMobileCommand
    {
    }
}
