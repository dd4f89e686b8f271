/*
 * Selector state: a UI-thread collection of linked account items plus the one marked current, with
 * change notification.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Collections;

namespace Mobile.ViewModels.Accounts.Selector
{
    public interface ILinkedAccountsSelectorViewModel : INotifyPropertyChanged, IDisposable
    {
        UIThreadCollection<ILinkedAccountViewModel> Accounts { get; }
        ILinkedAccountViewModel CurrentAccount { get; }
    }
}
