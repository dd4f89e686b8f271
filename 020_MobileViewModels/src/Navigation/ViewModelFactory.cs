/*
 * Resolves navigated view models from the container by type. Types that the detector places in the
 * UI thread zone are resolved on the UI thread through a blocking marshaller, and all others on
 * the calling thread.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.ThreadZone;

namespace Mobile.ViewModels.Navigation
{
    [Export(InstanceKind.Single, typeof(IViewModelFactory))]
    public class ViewModelFactory : IViewModelFactory
    {
        private readonly IComponentContext _componentContext;
        private readonly IBlockingUIThreadMarshaller _blockingUIThreadMarshaller;
        private readonly IUIThreadZoneDetector _uiThreadZoneDetector;

        public ViewModelFactory(
            IComponentContext componentContext,
            IBlockingUIThreadMarshaller blockingUIThreadMarshaller,
            IUIThreadZoneDetector uiThreadZoneDetector)
        {
            _componentContext = componentContext;
            _blockingUIThreadMarshaller = blockingUIThreadMarshaller;
            _uiThreadZoneDetector = uiThreadZoneDetector;
        }

        public INavigatableViewModel Create(Type viewModelType)
        {
            if (_uiThreadZoneDetector.IsInUIThreadZone(viewModelType))
            {
                return ResolveInUIThread(viewModelType);
            }

            return Resolve(viewModelType);
        }

        private INavigatableViewModel ResolveInUIThread(Type viewModelType)
        {
            INavigatableViewModel instance = null;

            // The lambda assigns the captured local, which is read after ExecuteBlocking returns;
            // the blocking call is what makes the value available at that point.
            _blockingUIThreadMarshaller.ExecuteBlocking(() => { instance = Resolve(viewModelType); });

            return instance;
        }

        private INavigatableViewModel Resolve(Type viewModelType)
        {
            // The cast throws InvalidCastException if the resolved object does not implement
            // INavigatableViewModel.
            return (INavigatableViewModel)_componentContext.Resolve(viewModelType);
        }
    }
}
