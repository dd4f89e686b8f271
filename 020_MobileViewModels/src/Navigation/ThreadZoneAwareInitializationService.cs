/*
 * Initializes navigated view models on the right thread. Calls must come from the main thread.
 * View model types that the detector places in the UI thread zone are initialized on the UI thread
 * through a blocking marshaller, and all others are initialized directly. Reinitialization is
 * refused for UI-thread-zone types.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.ThreadZone;

namespace Mobile.ViewModels.Navigation
{
    [Export(InstanceKind.Single, typeof(IThreadZoneAwareInitializationService))]
    public class ThreadZoneAwareInitializationService : IThreadZoneAwareInitializationService
    {
        private readonly IBlockingUIThreadMarshaller _blockingUIThreadMarshaller;
        private readonly IUIThreadZoneDetector _uiThreadZoneDetector;
        private readonly IViewModelInitializationService _viewModelInitializationService;

        public ThreadZoneAwareInitializationService(
            IUIThreadZoneDetector uiThreadZoneDetector,
            IBlockingUIThreadMarshaller blockingUIThreadMarshaller,
            IViewModelInitializationService viewModelInitializationService)
        {
            _uiThreadZoneDetector = uiThreadZoneDetector;
            _blockingUIThreadMarshaller = blockingUIThreadMarshaller;
            _viewModelInitializationService = viewModelInitializationService;
        }

        public void Initialize(INavigatableViewModel viewModel, object parameter)
        {
            ThreadAssert.IsMain();

            // The zone is decided from the runtime type of the instance, not from a declared type.
            if (_uiThreadZoneDetector.IsInUIThreadZone(viewModel.GetType()))
            {
               InitializeInUIThread(viewModel, parameter);
            }
            else
            {
                _viewModelInitializationService.Initialize(viewModel, parameter);
            }
        }

        public bool ReinitializeIfPossible(INavigatableViewModel viewModel, object parameter)
        {
            ThreadAssert.IsMain();

            if (_uiThreadZoneDetector.IsInUIThreadZone(viewModel.GetType()))
            {
                // Thrown instead of marshalled, so only types outside the UI thread zone can be
                // reinitialized.
                throw new NotSupportedException("Reinitialize is not supported for UIThreadZone view models");
            }

            return _viewModelInitializationService.ReinitializeIfPossible(viewModel, parameter);
        }

        private void InitializeInUIThread(INavigatableViewModel viewModel, object parameter)
        {
            // The blocking marshaller keeps the calling thread waiting for the lambda, so in both
            // branches Initialize returns after the inner initialization call has finished.
            _blockingUIThreadMarshaller.ExecuteBlocking(() => { _viewModelInitializationService.Initialize(viewModel, parameter); });
        }
    }
}
