/*
 * Creates one drawings collection controller per chart panel. The factory keeps the
 * panel-independent dependencies it receives from the container: the gesture recognizer factories,
 * the default-location controller factory, the interaction strategy factory and the selected
 * drawing service. Each Create call pairs them with the panel context, drawing view models and
 * grid area for that panel. Each call returns a new controller, and the caller owns it and must
 * dispose it.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.MvcAbstractions;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Interaction
{
    /// <summary>
    /// Registered with the container under the "Chart" key as the implementation of
    /// IDrawingsCollectionControllerFactory.
    /// </summary>
    [Export(InstanceKind.Single, "Chart", typeof(IDrawingsCollectionControllerFactory))]
    public class DrawingsCollectionControllerFactory : IDrawingsCollectionControllerFactory
    {
        private readonly IDefaultChartDrawingLocationControllerFactory _defaultChartDrawingLocationControllerFactory;

        private readonly ISinglePointerScrollGestureRecognizerFactory
            _singlePointerScrollGestureRecognizerFactory;

        /// <summary>
        /// Every controller created here shares this one selection service, which lets a controller
        /// notice a drawing selected outside its own panel.
        /// </summary>
        private readonly ISelectedDrawingUIThreadService _selectedDrawingUIThreadService;

        private readonly ISingleTapGestureRecognizerFactory
            _singleTapGestureRecognizerFactory;

        private readonly ITouchGestureRecognizerFactory _touchGestureRecognizerFactory;

        private readonly IUniversalDrawingInteractionStrategyFactory
            _universalDrawingInteractionStrategyFactory;

        public DrawingsCollectionControllerFactory(
            ISinglePointerScrollGestureRecognizerFactory singlePointerScrollGestureRecognizerFactory,
            ISingleTapGestureRecognizerFactory singleTapGestureRecognizerFactory,
            ITouchGestureRecognizerFactory touchGestureRecognizerFactory,
            IDefaultChartDrawingLocationControllerFactory defaultChartDrawingLocationControllerFactory,
            IUniversalDrawingInteractionStrategyFactory universalDrawingInteractionStrategyFactory,
            ISelectedDrawingUIThreadService selectedDrawingUIThreadService
        )
        {
            _singlePointerScrollGestureRecognizerFactory = singlePointerScrollGestureRecognizerFactory;
            _singleTapGestureRecognizerFactory = singleTapGestureRecognizerFactory;
            _touchGestureRecognizerFactory = touchGestureRecognizerFactory;
            _defaultChartDrawingLocationControllerFactory = defaultChartDrawingLocationControllerFactory;
            _universalDrawingInteractionStrategyFactory = universalDrawingInteractionStrategyFactory;

            _selectedDrawingUIThreadService = selectedDrawingUIThreadService;
        }

        /// <summary>
        /// The arguments are passed in the controller constructor's order, which differs from the
        /// order of this factory's own constructor; keep the two in step when adding a dependency.
        /// </summary>
        public IDrawingsCollectionController Create(
            IPanelContext panelContext,
            UIThreadCollection<IChartDrawingViewModel> viewModels,
            IViewWithSize gridArea
        )
        {
            return new DrawingsCollectionController(
                panelContext,
                viewModels,
                gridArea,
                _singlePointerScrollGestureRecognizerFactory,
                _singleTapGestureRecognizerFactory,
                _touchGestureRecognizerFactory,
                _defaultChartDrawingLocationControllerFactory,
                _universalDrawingInteractionStrategyFactory,
                _selectedDrawingUIThreadService
            );
        }
    }
}
