/*
 * Dialog that prompts for a review, with a non-null description and asynchronous submit and cancel
 * commands.
 */
using JetBrains.Annotations;
using Mobile.ViewModels.Commands.Async;

namespace Mobile.Droid.ViewModels.PromptReview
{
    public interface IPromptReviewViewModel : IDialogViewModel
    {
        [NotNull]
        string Description { get; }

        [NotNull, UsedImplicitly]
        IAsyncMobileRelayCommand SubmitCommand { get; }

        [NotNull]
        IAsyncMobileRelayCommand CancelCommand { get; }
    }
}
