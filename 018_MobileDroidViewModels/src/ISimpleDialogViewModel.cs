/*
 * Base contract for dialogs with non-null asynchronous cancel and submit commands.
 */
using JetBrains.Annotations;
using Mobile.ViewModels.Commands.Async;

namespace Mobile.Droid.ViewModels
{
    public interface ISimpleDialogViewModel : IDialogViewModel
    {
        [NotNull]
        IAsyncMobileRelayCommand CancelCommand { get; }

        [NotNull]
        IAsyncMobileRelayCommand SubmitCommand { get; }
    }
}
