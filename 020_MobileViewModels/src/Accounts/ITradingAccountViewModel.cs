/*
 * One trading account item: title, subtitle and an editable name checked through validation,
 * hidden and swap-free flags, and busy-aware async commands that save the name or toggle
 * visibility, with change notification.
 */
using System;
using System.ComponentModel;
using Common.Domain.CId.Account;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Accounts
{
    public interface ITradingAccountViewModel : IViewModelWithValidation, INotifyPropertyChanged, IDisposable
    {
        IAsyncMobileRelayCommandWithBusy UpdateAccountNameCommand { get; }
        IAsyncMobileRelayCommandWithBusy ToggleIsHiddenCommand { get; }
        string Title { get; }
        string Subtitle { get; }
        string AccountName { get; set; }
        bool IsHidden { get; }
        bool IsSwapFree { get; }
        ICIdTraderAccount CIdTraderAccountInMainThread { get; }
    }
}
