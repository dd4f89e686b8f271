/*
 * Advanced settings of the create-account form: a leverage choice, an account arrangement type
 * choice with a visibility flag, a swap-free switch with an enabled flag, and a command that
 * toggles expansion. It raises a ValueChanged event and property-change notifications, and it is
 * disposable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Common.Domain.Account;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ListOption;

namespace Mobile.ViewModels.Login
{
    public interface IAdvancedAccountSettingsViewModel : INotifyPropertyChanged, IDisposable
    {
        IEnumerable<LeverageViewModel> Leverages { get; }
        LeverageViewModel Leverage { get; set; }

        IEnumerable<IListOptionViewModelWithValue<AccountArrangementType>> AccountArrangements { get; }
        IListOptionViewModelWithValue<AccountArrangementType> SelectedAccountArrangementType { get; set; }
        bool IsAccountArrangementTypeVisible { get; }

        bool IsSwapFree { get; set; }
        bool IsSwapFreeEnabled { get; }

        bool IsExpanded { get; }
        MobileRelayCommand ToggleIsExpandedCommand { get; }

        event Action ValueChanged;
    }
}
