/*
 * Reports that the dialog has finished through an event that carries a flag and a result.
 */
using System;

namespace Mobile.ViewModels.Services.Dialogs
{
    public interface IDialogViewModel<out TResult> : IDisposable
    {
        event Action<bool, TResult> DialogFinished;
    }
}
