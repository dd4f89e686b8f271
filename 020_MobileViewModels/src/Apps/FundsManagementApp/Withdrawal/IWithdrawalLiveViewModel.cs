/*
 * Shares the live funds view model contract from the Deposit namespace, plus disposal.
 */
using System;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal
{
    public interface IWithdrawalLiveViewModel : IDisposable, Deposit.IFundsManagementLiveViewModel
    {
    }
}
