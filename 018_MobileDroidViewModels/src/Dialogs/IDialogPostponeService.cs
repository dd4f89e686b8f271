/*
 * PostponeDialogs returns a handle that callers must keep and dispose; PostponeFinished returns a
 * non-null task.
 */
using System;
using System.Threading.Tasks;
using JetBrains.Annotations;

namespace Mobile.Droid.ViewModels.Dialogs
{
    public interface IDialogPostponeService
    {
        [MustUseReturnValue]
        IDisposable PostponeDialogs();

        [NotNull]
        Task PostponeFinished();
    }
}
