using Mobile.ViewModels;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.ViewModels.ThreadZone
{
    public partial class ThreadZoneAwareViewModelDisposeService
    {
        /// <summary>
        /// Blocks the calling thread until the model is disposed on the interface thread.
        /// </summary>
        private void DisposeInUIThread(INavigatableViewModel viewModel)
        {
            _blockingUIThreadMarshaller.ExecuteBlocking(() => MvxObjectExtensions.DisposeIfDisposable(viewModel));
        }
    }
}
