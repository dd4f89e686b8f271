/*
 * Wires touch gestures on a chart panel's grid area to the drawings of that panel, and decides
 * which drawing gets selected or dragged. The constructor builds the gesture recognizers, the
 * drawing interaction strategy and the default-location controller from factories, then subscribes
 * to gestures, chart mode changes and axis transformation events. Touch-down switches the chart
 * into drag mode when a drawing lies under the finger. Scroll then moves the drawing under the
 * pointer, and touch-up ends the drag on every drawing and restores the previous mode. Dispose
 * must be called to detach every subscription this controller made.
 */
using System.Linq;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.MvcAbstractions;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Interaction
{
    public class DrawingsCollectionController : IDrawingsCollectionController
    {
        /// <summary>
        /// Built from the same view model collection and strategy used here; it is held only so
        /// that Dispose can release it.
        /// </summary>
        private readonly IDefaultChartDrawingLocationController _defaultChartDrawingLocationController;

        /// <summary>
        /// Dispatches every per-drawing operation (hit test, scroll, transformation updates) to the
        /// handler for that drawing's type.
        /// </summary>
        private readonly IUniversalDrawingInteractionStrategy _drawingInteractionStrategy;
        private readonly IPanelContext _panelContext;
        private readonly ISelectedDrawingUIThreadService _selectedDrawingService;
        private readonly ISinglePointerScrollGestureRecognizer _singlePointerScrollGestureRecognizer;
        private readonly ISingleTapGestureRecognizer _singleTapGestureRecognizer;
        private readonly ITouchGestureRecognizer _touchGestureRecognizer;
        private readonly UIThreadCollection<IChartDrawingViewModel> _viewModels;

        public DrawingsCollectionController(
            IPanelContext panelContext,
            UIThreadCollection<IChartDrawingViewModel> viewModels,
            IViewWithSize gridArea,
            ISinglePointerScrollGestureRecognizerFactory singlePointerScrollGestureRecognizerFactory,
            ISingleTapGestureRecognizerFactory singleTapGestureRecognizerFactory,
            ITouchGestureRecognizerFactory touchGestureRecognizerFactory,
            IDefaultChartDrawingLocationControllerFactory defaultLocationControllerFactory,
            IUniversalDrawingInteractionStrategyFactory universalDrawingInteractionStrategyFactory,
            ISelectedDrawingUIThreadService selectedDrawingService
        )
        {
            _panelContext = panelContext;
            _viewModels = viewModels;
            _selectedDrawingService = selectedDrawingService;

            // All three recognizers and the strategy share the same grid area, so tap, scroll and
            // touch coordinates arrive in one pixel space.
            _singlePointerScrollGestureRecognizer = singlePointerScrollGestureRecognizerFactory.Create(gridArea);
            _singleTapGestureRecognizer = singleTapGestureRecognizerFactory.Create(gridArea);
            _touchGestureRecognizer = touchGestureRecognizerFactory.Create(gridArea);
            _drawingInteractionStrategy = universalDrawingInteractionStrategyFactory.Create(_panelContext, gridArea);

            // Receives the strategy instance created just above, so default placement and user
            // interaction go through the same per-type handlers.
            _defaultChartDrawingLocationController = defaultLocationControllerFactory.Create(
                _viewModels,
                _drawingInteractionStrategy
            );

            // The listener registrations pass this controller itself; OnYTransformationChanged and
            // OnDateTimeTransformationChanged are the public methods that fan those changes out to
            // the drawings.
            _panelContext.ChartContext.Mode.Invalidated += OnChartContextModeChanged;
            _panelContext.PriceTransformationChangedEvent.AddListener(this, true);
            _panelContext.ChartContext.DateTimeTransformationChangedEvent.AddListener(this, true);
            _singleTapGestureRecognizer.SingleTap += OnSingleTap;
            _singlePointerScrollGestureRecognizer.Scroll += OnScroll;
            _touchGestureRecognizer.TouchDown += OnTouchDown;
            _touchGestureRecognizer.TouchUp += OnTouchUp;

            // Brings each drawing already present at construction time in line with the panel's
            // current axis transformations before any gesture can reach it.
            _viewModels.ForEach(vm => { _drawingInteractionStrategy.InitializeTransformation(vm); });
        }

        /// <summary>
        /// Asks the strategy to re-project every drawing on this panel after the time axis changes.
        /// </summary>
        public void OnDateTimeTransformationChanged()
        {
            _viewModels.ForEach(vm => { _drawingInteractionStrategy.NotifyDateTimeTransformationChanged(vm); });
        }

        /// <summary>
        /// Same as the time axis case, for the price (Y) axis.
        /// </summary>
        public void OnYTransformationChanged()
        {
            _viewModels.ForEach(vm => { _drawingInteractionStrategy.NotifyPriceTransformationChanged(vm); });
        }

        private void OnChartContextModeChanged()
        {
            // In crosshair or new-drawing mode no drawing may stay selected, so entering either
            // mode drops the current selection.
            if (_panelContext.ChartContext.Mode.Value.In(ChartMode.Crosshair, ChartMode.DragNewDrawings))
            {
                ClearSelection();
            }
        }

        private void OnTouchUp(PixelCoordinates pixelCoordinates)
        {
            // Touch-up only leaves DragDrawings for DragOrZoom; in any other mode it leaves the
            // mode untouched, but EndScroll is still sent to every drawing.
            if (_panelContext.ChartContext.Mode.Value == ChartMode.DragDrawings)
            {
                _panelContext.ChartContext.Mode.SetValue(ChartMode.DragOrZoom);
            }

            _viewModels.ForEach(vm => { _drawingInteractionStrategy.EndScroll(vm); });
        }

        private void OnTouchDown(PixelCoordinates pixelCoordinates)
        {
            // Crosshair and new-drawing modes own the touch, so existing drawings never start a
            // drag in them.
            if (_panelContext.ChartContext.Mode.Value.In(ChartMode.Crosshair, ChartMode.DragNewDrawings))
            {
                return;
            }

            // Only whether some drawing lies under the touch point matters here; if one does, the
            // mode switch below lets the following scroll events move it, otherwise the touch
            // falls through to normal chart panning or zooming.
            var viewModelForMove = _viewModels.OrderBy(vm => vm.IsSelected).FirstOrDefault(
                vm => IsTapedInDrawing(vm, pixelCoordinates)
            );

            if (viewModelForMove == null)
            {
                return;
            }

            _panelContext.ChartContext.Mode.SetValue(ChartMode.DragDrawings);
        }

        private void OnScroll(PixelCoordinates pixelCoordinates, PixelDelta pixelDelta)
        {
            // Scroll events move drawings only after OnTouchDown has entered DragDrawings mode.
            if (_panelContext.ChartContext.Mode.Value != ChartMode.DragDrawings)
            {
                return;
            }

            // Sorting descending on IsSelected puts selected drawings first, so when a selected
            // and an unselected drawing overlap under the pointer, the selected one is moved.
            var viewModel = _viewModels.OrderByDescending(vm => vm.IsSelected).FirstOrDefault(
                vm => IsTapedInDrawing(vm, pixelCoordinates)
            );
            if (viewModel == null)
            {
                return;
            }

            var drawing = _selectedDrawingService.SelectedDrawing;
            // If the selection service holds a drawing that is not among this panel's view models,
            // the scroll is ignored rather than moving a drawing here.
            if (drawing != null && _viewModels.FirstOrDefault(vm => vm.Drawing == drawing) == null)
            {
                return;
            }

            // Dragging a drawing also selects it.
            viewModel.IsSelected = true;
            _drawingInteractionStrategy.Scroll(viewModel, pixelCoordinates, pixelDelta);
        }

        private void ClearSelection()
        {
            _viewModels.ForEach(vm => vm.IsSelected = false);
        }

        private void OnSingleTap(PixelCoordinates pixelCoordinates)
        {
            if (_panelContext.ChartContext.Mode.Value.In(ChartMode.Crosshair, ChartMode.DragNewDrawings))
            {
                return;
            }

            // Clearing first means a tap on empty space leaves nothing selected, and a tap on a
            // drawing leaves exactly that one selected.
            ClearSelection();

            // Unlike OnScroll, hit testing here follows plain collection order, so the first
            // drawing under the tap wins when drawings overlap.
            var selectedViewModel = _viewModels.FirstOrDefault(
                vm => IsTapedInDrawing(vm, pixelCoordinates)
            );
            if (selectedViewModel == null)
            {
                return;
            }
            selectedViewModel.IsSelected = true;
        }

        private bool IsTapedInDrawing(IChartDrawingViewModel drawingViewModel, PixelCoordinates pixelCoordinates)
        {
            return _drawingInteractionStrategy.IsTapedInDrawing(drawingViewModel, pixelCoordinates);
        }

        public void Dispose()
        {
            // Handlers are detached before the recognizers and strategy are disposed, so no
            // gesture or mode event reaches this controller while it is being torn down.
            _panelContext.PriceTransformationChangedEvent.RemoveListener(this);
            _panelContext.ChartContext.DateTimeTransformationChangedEvent.RemoveListener(this);
            _panelContext.ChartContext.Mode.Invalidated -= OnChartContextModeChanged;
            _singleTapGestureRecognizer.SingleTap -= OnSingleTap;
            _singlePointerScrollGestureRecognizer.Scroll -= OnScroll;
            _touchGestureRecognizer.TouchDown -= OnTouchDown;
            _touchGestureRecognizer.TouchUp -= OnTouchUp;
            _singlePointerScrollGestureRecognizer.Dispose();
            _singleTapGestureRecognizer.Dispose();
            _touchGestureRecognizer.Dispose();
            _drawingInteractionStrategy.Dispose();
            _defaultChartDrawingLocationController.Dispose();
        }
    }
}
