/*
 * A live deposit view model that adds only disposal to its base contract.
 */
using System;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    public interface IDepositLiveViewModel : IDisposable, IFundsManagementLiveViewModel
    {
    }
}
