/*
 * Checkbox item for one linked account in a selector: the account, whether it has a name, live and
 * swap-free flags, and a details line.
 */
using Common.Domain.CId.Account;
using Mobile.ViewModels.Services.Dialogs;
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Accounts.Selector
{
    public interface ILinkedAccountViewModel : ICheckBoxItemViewModel, INotifyPropertyChanged, IDisposable
    {
        ICIdTraderAccount Account { get; }
        bool HasName { get; }
        bool IsLive { get; }
        bool IsSwapFree { get; }
        string ShortDetailsText { get; }
    }
}
