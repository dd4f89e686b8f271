/*
 * Confirmation dialog contracts. The base exposes the title, the content, the OK and cancel button
 * texts with their visibility flags, and the two commands. The modeless variant adds a command for
 * touches outside the dialog.
 */
using System;
using Mobile.ViewModels.Commands;

namespace Mobile.Droid.ViewModels.Dialogs
{
    public interface IConfirmationDialogFragmentViewModelBase : IDialogViewModel, IDisposable
    {
        string Title { get; }
        string Content { get; }
        string OkButtonText { get; }
        string CancelButtonText { get; }
        bool IsOkButtonVisible { get; }
        bool IsCancelButtonVisible { get; }

        IMobileCommand OkCommand { get; }
        IMobileCommand CancelCommand { get; }
    }

    public interface IModelessConfirmationDialogFragmentViewModel : IConfirmationDialogFragmentViewModelBase
    {
        IMobileCommand TouchedOutsideCommand { get; }
    }
}
