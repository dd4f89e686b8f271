/*
 * A disposable dialog button that pairs its label text with its command.
 */
using System;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Services.Dialogs
{
    public interface IDialogButtonViewModel : IDisposable
    {
        string Text { get; }

        IMobileCommand Command { get; }
    }
}
