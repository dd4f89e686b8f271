/*
 * Creates a new DialogButtonViewModel on each call, so each button owns its own command.
 */
using System;

namespace Mobile.ViewModels.Services.Dialogs
{
    public class DialogButtonViewModelFactory : IDialogButtonViewModelFactory
    {
        public IDialogButtonViewModel Create(string text, Action buttonAction)
        {
            return new DialogButtonViewModel(text, buttonAction);
        }
    }
}
