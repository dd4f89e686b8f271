/*
 * Combines a dialog view model with a title, property change notifications, validation and the
 * MvvmCross view model contract, and exposes up to three buttons, any of which may be null.
 */
using System.ComponentModel;
using JetBrains.Annotations;
using Mobile.ViewModels.Validation;
using MvvmCross.Core.ViewModels;

namespace Mobile.ViewModels.Services.Dialogs
{
    public interface IDialogWithButtonsViewModel<out TResult> : IDialogViewModel<TResult>, ITitleProvider, INotifyPropertyChanged, IViewModelWithValidation, IMvxViewModel
    {
        [CanBeNull]
        IDialogButtonViewModel PositiveButtonViewModel { get; }

        [CanBeNull]
        IDialogButtonViewModel NegativeButtonViewModel { get; }
        
        [CanBeNull]
        IDialogButtonViewModel NeutralButtonViewModel { get; }
    }
}
