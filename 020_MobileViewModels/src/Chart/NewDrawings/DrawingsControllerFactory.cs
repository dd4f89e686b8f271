/*
 * Holds the chart-wide services and factories that each DrawingsController needs, and builds one
 * controller per panel by combining them with that panel's drawings view, anchor view, sized view
 * and panel context. It is exported as a single instance under the "Chart" key, so every
 * controller it creates shares the same shape moving strategy, interaction strategy provider and
 * factories. Each controller uses those factories to make its own gesture recognizers,
 * transformations provider, repositories and synchronization service.
 */
using Common.Domain.Repositories.Collections.Filtering;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.NewDrawings.Shapes;
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings;
using Mobile.ViewModels.MvcAbstractions;

namespace Mobile.ViewModels.Chart.NewDrawings {
    [Export(InstanceKind.Single, "Chart", typeof(IDrawingsControllerFactory))]
    public class DrawingsControllerFactory: IDrawingsControllerFactory {
        /// <summary>
        /// These fields pass unchanged to every controller; no per-panel object is kept here,
        /// because each controller creates its own.
        /// </summary>
        private readonly IDrawingAnchorsServiceFactory _drawingAnchorsServiceFactory;
        private readonly IRenderingModelInteractionStrategyProvider _interactionStrategyProvider;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly IUIThreadRenderingModelRepositoryFactory _renderingModelRepositoryFactory;
        private readonly IShapeMovingStrategy _shapeMovingStrategy;

        private readonly ISinglePointerScrollGestureRecognizerFactory
            _singlePointerScrollGestureRecognizerFactory;

        private readonly ISingleTapGestureRecognizerFactory _singleTapGestureRecognizerFactory;
        private readonly IDrawingSynchronizationServiceFactory _synchronizationServiceFactory;
        private readonly ITouchGestureRecognizerFactory _touchGestureRecognizerFactory;
        /// <summary>
        /// Takes no argument, so each controller gets a fresh UI-thread drawing repository, which
        /// it hands to both its synchronization service and its rendering model repository.
        /// </summary>
        private readonly IFactory<IUIThreadDrawingRepository> _uiThreadDrawingRepositoryFactory;

        /// <summary>
        /// Keyed by panel context, because the controller creates its transformations provider from
        /// the panel it draws on.
        /// </summary>
        private readonly IFactory<IPanelContext, IUIThreadTransformationsProvider>
            _uiThreadTransformationsProviderFactory;

        public DrawingsControllerFactory(IMainThreadDrawingRepository drawingRepository,
                                         ISingleTapGestureRecognizerFactory singleTapGestureRecognizerFactory,
                                         ITouchGestureRecognizerFactory touchGestureRecognizerFactory,
                                         ISinglePointerScrollGestureRecognizerFactory
                                             singlePointerScrollGestureRecognizerFactory,
                                         IMainThreadDispatcher mainThreadDispatcher,
                                         IFilteredRepositoryItemsCollectionFactory
                                             filteredRepositoryItemsCollectionFactory,
                                         IPrivateCancellationTokenFactory privateCancellationTokenFactory,
                                         IShapeMovingStrategy shapeMovingStrategy,
                                         IRenderingModelInteractionStrategyProvider interactionStrategyProvider,
                                         IFactory<IPanelContext, IUIThreadTransformationsProvider>
                                             uiThreadTransformationsProviderFactory,
                                         IDrawingAnchorsServiceFactory drawingAnchorsServiceFactory,
                                         IFactory<IUIThreadDrawingRepository> uiThreadDrawingRepositoryFactory,
                                         IDrawingSynchronizationServiceFactory synchronizationServiceFactory,
                                         IUIThreadRenderingModelRepositoryFactory renderingModelRepositoryFactory) {
            _uiThreadTransformationsProviderFactory = uiThreadTransformationsProviderFactory;
            _drawingAnchorsServiceFactory = drawingAnchorsServiceFactory;
            _uiThreadDrawingRepositoryFactory = uiThreadDrawingRepositoryFactory;
            _synchronizationServiceFactory = synchronizationServiceFactory;
            _renderingModelRepositoryFactory = renderingModelRepositoryFactory;
            _singleTapGestureRecognizerFactory = singleTapGestureRecognizerFactory;
            _touchGestureRecognizerFactory = touchGestureRecognizerFactory;
            _singlePointerScrollGestureRecognizerFactory = singlePointerScrollGestureRecognizerFactory;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _shapeMovingStrategy = shapeMovingStrategy;
            _interactionStrategyProvider = interactionStrategyProvider;
        }

        /// <summary>
        /// Arguments are forwarded by position to DrawingsController, whose parameter order differs
        /// from this method's (viewWithSize comes first there), so any reordering of that
        /// constructor must be matched here. Each call returns a new controller that subscribes to
        /// gesture, transformation and chart mode events at once. The caller owns the controller
        /// and must dispose it to detach those subscriptions and release its repositories and
        /// recognizers.
        /// </summary>
        public IDrawingsController Create(IDrawingsView drawingsView, IDrawingsAnchorView drawingsAnchorView,
                                          IViewWithSize viewWithSize, IPanelContext panelContext) => new DrawingsController(
            viewWithSize, drawingsView, drawingsAnchorView, panelContext,
            _uiThreadTransformationsProviderFactory,
            _shapeMovingStrategy, _interactionStrategyProvider,
            _drawingAnchorsServiceFactory, _singleTapGestureRecognizerFactory,
            _touchGestureRecognizerFactory, _singlePointerScrollGestureRecognizerFactory,
            _privateCancellationTokenFactory,
            _uiThreadDrawingRepositoryFactory, _synchronizationServiceFactory,
            _renderingModelRepositoryFactory);
    }
}
