/*
 * A singleton factory builds a new UI-thread drawing view-model collection on each call, passing
 * along its shared dispatcher, main-thread collection factory and token factory. Each created
 * instance makes its own private cancellation token from the token factory, so disposing one
 * collection does not cancel another's creation.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Drawings
{
    [Export(InstanceKind.Single, "Chart", typeof(IUIThreadDrawingViewModelCollectionFactory))]
    public class UIThreadDrawingViewModelCollectionFactory : IUIThreadDrawingViewModelCollectionFactory
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IMainThreadDrawingViewModelCollectionFactory _mainThreadViewModelCollectionFactory;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;

        public UIThreadDrawingViewModelCollectionFactory(
            IMainThreadDispatcher mainThreadDispatcher,
            IMainThreadDrawingViewModelCollectionFactory mainThreadViewModelCollectionFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _mainThreadViewModelCollectionFactory = mainThreadViewModelCollectionFactory;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
        }

        public IUIThreadDrawingViewModelCollection Create(IPanelContext panelContext, ISizeProvider sizeProvider)
        {
            // Constructing the instance already queues creation of its main-thread collection, so
            // calling Create has that effect even if the result is never awaited.
            return new UIThreadDrawingViewModelCollection(
                panelContext,
                sizeProvider,
                _mainThreadDispatcher,
                _mainThreadViewModelCollectionFactory,
                _privateCancellationTokenFactory);
        }
    }
}
