/*
 * Turns an Android dialog cancel into a completed task by handing the task the value the caller
 * chose as the cancel result.
 */
using System.Threading.Tasks;
using Android.Content;
using Java.Lang;
using Object = Java.Lang.Object;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs;

public class DialogInterfaceOnCancelListener<T> : Object, IDialogInterfaceOnCancelListener
{
    private readonly T _buttonEquivalentOnCancel;
    private readonly TaskCompletionSource<T> _dialogTaskCompletionSource;

    public DialogInterfaceOnCancelListener(TaskCompletionSource<T> dialogTaskCompletionSource, T buttonEquivalentOnCancel)
    {
        _dialogTaskCompletionSource = dialogTaskCompletionSource;
        _buttonEquivalentOnCancel = buttonEquivalentOnCancel;
    }

    public void OnCancel(IDialogInterface dialog)
    {
        // TrySetResult leaves a task that a button already completed unchanged and does not throw.
        _dialogTaskCompletionSource.TrySetResult(_buttonEquivalentOnCancel);
    }
}
