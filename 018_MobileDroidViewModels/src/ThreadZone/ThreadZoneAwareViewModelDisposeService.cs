/*
 * Disposes a view model on the thread its type requires. Types that the detector places in the UI
 * thread zone go to DisposeInUIThread. Every other view model is disposed on the calling thread
 * through MvvmCross's DisposeIfDisposable, which acts only if it implements IDisposable.
 */
using Core.Framework.Extension.Threading;
using Mobile.ViewModels;
using Mobile.ViewModels.ThreadZone;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.ViewModels.ThreadZone
{
    public partial class ThreadZoneAwareViewModelDisposeService : IThreadZoneAwareViewModelDisposeService
    {
        private readonly IUIThreadZoneDetector _uiThreadZoneDetector;
        private readonly IBlockingUIThreadMarshaller _blockingUIThreadMarshaller;

        public ThreadZoneAwareViewModelDisposeService(IUIThreadZoneDetector uiThreadZoneDetector,
            IBlockingUIThreadMarshaller blockingUIThreadMarshaller)
        {
            _uiThreadZoneDetector = uiThreadZoneDetector;
            _blockingUIThreadMarshaller = blockingUIThreadMarshaller;
        }

        public void DisposeIfDisposable(INavigatableViewModel viewModel)
        {
            // The zone is checked by runtime type, so a subclass is judged by its own type. The
            // return keeps the fallback disposal below from running a second time.
            if (_uiThreadZoneDetector.IsInUIThreadZone(viewModel.GetType()))
            {
                DisposeInUIThread(viewModel);
                return;
            }
            
            MvxObjectExtensions.DisposeIfDisposable(viewModel);
        }
    }
}
