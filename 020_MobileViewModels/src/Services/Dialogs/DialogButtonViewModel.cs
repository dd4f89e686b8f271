/*
 * Pairs a button caption with a relay command built from the given action; the view model owns
 * that command and disposes it when the view model itself is disposed.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Services.Dialogs
{
    public class DialogButtonViewModel : ViewModel, IDialogButtonViewModel
    {
        public DialogButtonViewModel(string text, Action buttonAction)
        {
            Text = text;
            Command = new MobileRelayCommand(buttonAction);
        }

        public string Text { get; }
        public IMobileCommand Command { get; }

        public void Dispose()
        {
            Command.Dispose();
        }
    }
}
