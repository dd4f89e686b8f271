/*
 * Creates a button view model from a label and an action.
 */
using System;

namespace Mobile.ViewModels.Services.Dialogs
{
    public interface IDialogButtonViewModelFactory
    {
        IDialogButtonViewModel Create(string text, Action buttonAction);
    }
}
