/*
 * Connects one chart panel's drawings to touch input and rendering. Drawings for the panel's
 * current symbol are synchronized into a UI-thread repository, turned into rendering models by the
 * strategy for each drawing type, and shown by the drawings view. Taps select or clear a shape and
 * switch the shared chart mode between DragOrZoom and DragNewDrawings. A touch down on the
 * selected shape arms dragging, scrolls move it, and touch up writes its points back into the
 * drawing. Transformation changes re-project every model, and the selected model and shape are set
 * and cleared together with the view's selection and the anchors service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Repositories.Collections;
using Core.Container;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.NewDrawings.AxisAnchors;
using Mobile.ViewModels.Chart.NewDrawings.Shapes;
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Geometry;
using Mobile.ViewModels.MvcAbstractions;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Drawings;
using Common.Domain.ValueSources;
using Common.Domain.Extensions;
using Common.Domain.Time;

namespace Mobile.ViewModels.Chart.NewDrawings {
    public class DrawingsController: IDrawingsController, IDisposable, IRenderingModelService {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger($"{nameof(DrawingsController)}");
        private readonly IDrawingAnchorsService _drawingAnchorsService;
        private readonly IDrawingsView _drawingsView;
        private readonly IRenderingModelInteractionStrategyProvider _interactionStrategyProvider;
        private readonly IPanelContext _panelContext;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly IUIThreadRenderingModelRepository _renderingModelRepository;
        private readonly IShapeMovingStrategy _shapeMovingStrategy;
        private readonly ISinglePointerScrollGestureRecognizer _singlePointerScrollGestureRecognizer;
        private readonly ISingleTapGestureRecognizer _singleTapGestureRecognizer;
        private readonly IDrawingSynchronizationService _synchronizationService;
        private readonly ITouchGestureRecognizer _touchGestureRecognizer;
        private readonly IUIThreadTransformationsProvider _transformationsProvider;
        private readonly IUIThreadDrawingRepository _uiThreadDrawingRepository;
        private readonly IViewWithSize _viewWithSize;
        /// <summary>
        /// True only between a touch down that hit the selected shape in DragNewDrawings and the
        /// next touch up; scroll events are ignored while it is false.
        /// </summary>
        private bool _canScroll;
        private IShape _selectedDrawingShape;
        private IRenderingModel _selectedRenderingModel;
        /// <summary>
        /// The selected shape's center minus the touch-down point. It is added to each scroll
        /// position so the shape keeps the touched point under the finger instead of snapping its
        /// center to it.
        /// </summary>
        private PixelDelta _shapeCenterOffset;
        /// <summary>
        /// Set by the first Dispose so that a repeated Dispose can log both call sites.
        /// </summary>
        private string _stackTrace;

        public DrawingsController(IViewWithSize viewWithSize,
                                  IDrawingsView drawingsView,
                                  IDrawingsAnchorView drawingsAnchorView,
                                  IPanelContext panelContext,
                                  IFactory<IPanelContext, IUIThreadTransformationsProvider>
                                      transformationsProviderFactory,
                                  IShapeMovingStrategy shapeMovingStrategy,
                                  IRenderingModelInteractionStrategyProvider interactionStrategyProvider,
                                  IDrawingAnchorsServiceFactory drawingAnchorsServiceFactory,
                                  ISingleTapGestureRecognizerFactory singleTapGestureRecognizerFactory,
                                  ITouchGestureRecognizerFactory touchGestureRecognizerFactory,
                                  ISinglePointerScrollGestureRecognizerFactory
                                      singlePointerScrollGestureRecognizerFactory,
                                  IPrivateCancellationTokenFactory privateCancellationTokenFactory,
                                  IFactory<IUIThreadDrawingRepository> uiThreadDrawingRepositoryFactory,
                                  IDrawingSynchronizationServiceFactory synchronizationServiceFactory,
                                  IUIThreadRenderingModelRepositoryFactory renderingModelRepositoryFactory) {
            _viewWithSize = viewWithSize;
            _drawingsView = drawingsView;
            _panelContext = panelContext;
            _shapeMovingStrategy = shapeMovingStrategy;
            _interactionStrategyProvider = interactionStrategyProvider;
            _transformationsProvider = transformationsProviderFactory.Create(_panelContext);
            _drawingAnchorsService = drawingAnchorsServiceFactory.Create(_panelContext, drawingsAnchorView,
                                                                         _transformationsProvider);
            _privateCancellationToken = privateCancellationTokenFactory.Create();
            ChartModeVariableValueSource.Invalidated += OnChartModeInvalidated;
            _transformationsProvider.TransformationsChanged += OnTransformationsChanged;
            _singleTapGestureRecognizer = singleTapGestureRecognizerFactory.Create(viewWithSize);
            _singleTapGestureRecognizer.SingleTap += OnSingleTap;
            _singlePointerScrollGestureRecognizer = singlePointerScrollGestureRecognizerFactory.Create(viewWithSize);
            _singlePointerScrollGestureRecognizer.Scroll += OnScroll;
            _touchGestureRecognizer = touchGestureRecognizerFactory.Create(viewWithSize);
            _touchGestureRecognizer.TouchUp += OnTouchUp;
            _touchGestureRecognizer.TouchDown += OnTouchDown;
            _uiThreadDrawingRepository = uiThreadDrawingRepositoryFactory.Create();
            // The filter gets a lambda rather than the current symbol name, so it reads whichever
            // symbol the chart context holds when the lambda is evaluated.
            _synchronizationService = synchronizationServiceFactory.Create(
                new DrawingForUIThreadFilter(() => _panelContext.ChartContext.SymbolName), _uiThreadDrawingRepository);
            // Passes this controller as IRenderingModelService so the repository can call back
            // into it; the transformations provider and strategy provider those calls use are
            // assigned above.
            _renderingModelRepository = renderingModelRepositoryFactory.Create(_uiThreadDrawingRepository, this);
            _renderingModelRepository.Items.Changed += OnRenderingModelsCollectionChanged;
            _renderingModelRepository.Items.ItemsRemoved += OnRenderingModelsRemoved;
            // Handlers are attached before the view receives the collection, and a first redraw is
            // requested so existing models appear without waiting for a change.
            _drawingsView.DrawingModelsCollection = _renderingModelRepository.Items;
            _drawingsView.RequestRedraw();
        }

        private IVariableValueSource<ChartMode> ChartModeVariableValueSource => _panelContext.ChartContext.Mode;

        /// <summary>
        /// Waits for the transformations and the UI-thread symbol at the same time. It then builds
        /// the model for the full view area and at once copies the model's points into the drawing.
        /// A drawing type with no registered strategy makes the lookup throw NotSupportedException.
        /// </summary>
        public async Task<IRenderingModel> CreateRenderingModelAsync(IUIThreadDrawing drawing,
                                                                     IPublicCancellationToken cancellationToken) {
            IChartSymbolWrapper symbolWrapper = _panelContext.ChartContext.SymbolWrapper;
            Task symbolReadyTask = symbolWrapper.WaitForUIThreadSymbolAsync(cancellationToken);
            await Task.WhenAll(_transformationsProvider.ReadyAsync(cancellationToken), symbolReadyTask);
            IRenderingModelInteractionStrategy strategy = GetStrategy(drawing.DrawingType);
            IThreadSafeChartSymbol symbol = symbolWrapper.UIThreadSymbol.NotNull(nameof(symbolWrapper.UIThreadSymbol));
            IRenderingModel renderingModel =
                strategy.CreateRenderingModel(drawing, GetScreenBounds(), _transformationsProvider, symbol);
            UpdateDrawingPointsAndRaiseChanged(renderingModel, strategy, drawing);

            return renderingModel;
        }


        /// <summary>
        /// Chooses the strategy from the model's DrawingType, not from the drawing's.
        /// </summary>
        public void UpdateRenderingModel(IRenderingModel renderingModel, IUIThreadDrawing drawing) {
            IRenderingModelInteractionStrategy strategy = GetStrategy(renderingModel.DrawingType);
            strategy.UpdateRenderingModel(renderingModel, drawing);
        }

        /// <summary>
        /// If the selected model was removed, the chart leaves DragNewDrawings and the fields, the
        /// view selection and the anchors are cleared; otherwise only a redraw is requested.
        /// </summary>
        private void OnRenderingModelsRemoved(IEnumerable<IRenderingModel> removedItems) {
            if (removedItems.Contains(_selectedRenderingModel)) {
                ChartModeVariableValueSource.SetValue(ChartMode.DragOrZoom);
                UnselectDrawing();
            } else {
                _drawingsView.RequestRedraw();
            }
        }

        private void OnRenderingModelsCollectionChanged() => _drawingsView.RequestRedraw();

        private void OnTransformationsChanged() {
            UpdateTransformations();
            _drawingsView.RequestRedraw();
        }

        /// <summary>
        /// Taps are handled only in DragOrZoom and DragNewDrawings, and only once transformations
        /// are ready. In DragOrZoom, a tap on a shape selects it and enters DragNewDrawings, and a
        /// tap on empty space does nothing. In DragNewDrawings, a tap on the already selected shape
        /// is ignored, a tap on another shape moves the selection there, and a tap on empty space
        /// clears the selection and returns to DragOrZoom.
        /// </summary>
        private void OnSingleTap(PixelCoordinates pixelCoordinates) {
            ChartMode mode = ChartModeVariableValueSource.Value;

            switch (mode) {
                case ChartMode.DragOrZoom:
                case ChartMode.DragNewDrawings:
                    if (_transformationsProvider.IsNotReady()) {
                        return;
                    }

                    if (mode == ChartMode.DragOrZoom) {
                        if (!TryTapToDrawing(pixelCoordinates, out IRenderingModel model, out IShape shape)) {
                            return;
                        }

                        if (model == null || shape == null) {
                            return;
                        }

                        SelectDrawing(model, shape);
                        ChartModeVariableValueSource.SetValue(ChartMode.DragNewDrawings);
                    } else if (mode == ChartMode.DragNewDrawings) {
                        if (TryTapToDrawing(pixelCoordinates, out IRenderingModel modelTemp, out IShape newshape)) {
                            if (_selectedRenderingModel == modelTemp &&
                                _selectedDrawingShape == newshape) {
                                return;
                            }

                            if (modelTemp == null || newshape == null) {
                                return;
                            }

                            SelectDrawing(modelTemp, newshape);
                            ChartModeVariableValueSource.SetValue(ChartMode.DragNewDrawings);
                        } else {
                            UnselectDrawing();
                            ChartModeVariableValueSource.SetValue(ChartMode.DragOrZoom);
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Arms dragging only when something is selected in DragNewDrawings. A line shape must be
        /// touched within LinesTapDistanceInDiu converted to pixels; any other shape type, such as
        /// a dot, is armed by a touch anywhere in the view.
        /// </summary>
        private void OnTouchDown(PixelCoordinates pixelCoordinates) {
            if (ChartModeVariableValueSource.Value != ChartMode.DragNewDrawings || _selectedRenderingModel == null ||
                _selectedDrawingShape == null) {
                return;
            }

            if (_selectedDrawingShape is ILineShape lineShape &&
                !lineShape.IsTapped(pixelCoordinates, ChartConstants.LinesTapDistanceInDiu.ToPixels())) {
                return;
            }

            _canScroll = true;
            // Example: a center at (100, 50) touched at (90, 40) gives an offset of (10, 10); a
            // later scroll to (120, 60) then targets the center at (130, 70).
            _shapeCenterOffset = _selectedDrawingShape.CenterPixelCoordinates - pixelCoordinates;
        }

        /// <summary>
        /// Commits a drag. If a drag was armed and a model is still selected, the moved points are
        /// written back to the matching drawing. The drag state is reset in every case, including
        /// touches that never armed it.
        /// </summary>
        private void OnTouchUp(PixelCoordinates a) {
            if (_canScroll && _selectedRenderingModel != null) {
                UpdateDrawing(_selectedRenderingModel);
            }

            _canScroll = false;
            _shapeCenterOffset = PixelDelta.Make(0.0, 0.0);
        }

        /// <summary>
        /// Uses the absolute pointer position and ignores the delta argument. The moving strategy
        /// computes an offset from the shape and the target center and may refuse the move, in
        /// which case nothing changes. Otherwise the type's strategy moves the shape within the
        /// model, the view redraws, and the anchors follow a dot shape.
        /// </summary>
        private void OnScroll(PixelCoordinates pixelCoordinates, PixelDelta a) {
            if (!_canScroll) {
                return;
            }

            if (_transformationsProvider.IsNotReady()) {
                return;
            }

            if (_selectedDrawingShape == null) {
                return;
            }

            PixelCoordinates coordinates = pixelCoordinates + _shapeCenterOffset;
            
            if(!_shapeMovingStrategy.TryMove(_selectedDrawingShape.NotNull(), coordinates, out PixelCoordinates offset)) {
                return;
            }

            UIThreadDrawingType type = _selectedRenderingModel.DrawingType;
            IRenderingModelInteractionStrategy strategy = GetStrategy(type);

            strategy
            .MoveShape(_selectedRenderingModel.NotNull(), _selectedDrawingShape.NotNull(), offset,
                       _transformationsProvider);
            _drawingsView.RequestRedraw();

            if (_selectedDrawingShape is IDotShape dotShape) {
                _drawingAnchorsService.Scroll(dotShape);
            }
        }

        private IRenderingModelInteractionStrategy GetStrategy(UIThreadDrawingType drawingType) =>
            _interactionStrategyProvider.GetStrategy(drawingType);

        /// <summary>
        /// Clears the selection when the mode becomes anything other than DragNewDrawings while
        /// something is selected, either in the view or in this controller.
        /// </summary>
        private void OnChartModeInvalidated() {
            if (_drawingsView.SelectedDrawing == null && _selectedRenderingModel == null) {
                return;
            }

            if (ChartModeVariableValueSource.Value == ChartMode.DragNewDrawings) {
                return;
            }

            UnselectDrawing();
        }

        /// <summary>
        /// Asks each model's strategy for the shape under the point and returns the first hit in
        /// repository order, so overlapping drawings resolve to the model that is listed first.
        /// </summary>
        private bool TryTapToDrawing(PixelCoordinates pixelCoordinates, out IRenderingModel renderingModel,
                                     out IShape shape) {
            renderingModel = null;
            shape = null;

            foreach (IRenderingModel model in _renderingModelRepository.Items) {
                IShape shapeTemp = GetStrategy(model.DrawingType).GetTappedShape(model, pixelCoordinates);

                if (shapeTemp != null) {
                    renderingModel = model;
                    shape = shapeTemp;

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Does nothing until transformations are ready. Each model is then re-projected by its own
        /// strategy, and the anchors service is scrolled with a selected dot shape or deactivated
        /// for any other selection or for none.
        /// </summary>
        private void UpdateTransformations() {
            if (_transformationsProvider.IsNotReady()) {
                return;
            }

            _renderingModelRepository.Items.ForEach(model =>
                                                        GetStrategy(model.DrawingType)
                                                            .HandleTransformationChanges(model,
                                                                                         _transformationsProvider));

            if (_selectedDrawingShape is IDotShape selectedShape) {
                _drawingAnchorsService.Scroll(selectedShape);
            } else {
                _drawingAnchorsService.Deactivate();
            }
        }

        /// <summary>
        /// Finds the drawing whose DrawingId equals the model's InstanceId. SingleOrDefault throws
        /// if two drawings share that id, and if none matches, the drag result is not written
        /// anywhere.
        /// </summary>
        private void UpdateDrawing(IRenderingModel renderingModel) {
            IRenderingModelInteractionStrategy strategy = GetStrategy(renderingModel.DrawingType);
            IUIThreadDrawing uiThreadDrawing = _uiThreadDrawingRepository.Items.SingleOrDefault(
                d => d.DrawingId == renderingModel.InstanceId);

            if (uiThreadDrawing == null) {
                return;
            }

            UpdateDrawingPointsAndRaiseChanged(renderingModel, strategy, uiThreadDrawing);
        }

        private void UpdateDrawingPointsAndRaiseChanged(IRenderingModel renderingModel,
                                                        IRenderingModelInteractionStrategy strategy,
                                                        IUIThreadDrawing uiThreadDrawing) {
            strategy.UpdateDrawingPoints(renderingModel, uiThreadDrawing);
            uiThreadDrawing.RaisePointsChanged();
        }

        /// <summary>
        /// Keeps the fields, the view selection and the anchors service in step; anchors are shown
        /// only for a dot shape.
        /// </summary>
        private void SelectDrawing(IRenderingModel selectedRenderingModel, IShape selectedShape) {
            _selectedRenderingModel = selectedRenderingModel;
            _selectedDrawingShape = selectedShape;

            _drawingsView.SelectDrawing(selectedRenderingModel, selectedShape);

            if (_selectedDrawingShape is IDotShape dotShape) {
                _drawingAnchorsService.Activate(dotShape);
            } else {
                _drawingAnchorsService.Deactivate();
            }
        }

        private void UnselectDrawing() {
            _selectedRenderingModel = null;
            _selectedDrawingShape = null;

            _drawingsView.ClearSelection();
            _drawingAnchorsService.Deactivate();
        }

        /// <summary>
        /// A rectangle starting at the origin with the view's current size; for example, a 400 by
        /// 300 view gives bounds at (0, 0) with width 400 and height 300.
        /// </summary>
        private Bounds GetScreenBounds() =>
            Bounds.CreateByCoordinateAndSize(0.0, 0.0, _viewWithSize.Width, _viewWithSize.Height);

        /// <summary>
        /// A repeated call logs the stack traces of both the earlier Dispose and the current one,
        /// then runs the whole sequence again.
        /// </summary>
        public void Dispose() {
            if (_stackTrace != null) {
                _logger.Info($"stackTrace from previous dispose: {_stackTrace}");
                string currentStackTrace = Environment.StackTrace;
                _logger.Info($"current stackTrace: {currentStackTrace}");
            }

            _stackTrace = Environment.StackTrace;

            _privateCancellationToken.Cancel();

            ChartModeVariableValueSource.Invalidated -= OnChartModeInvalidated;
            _transformationsProvider.TransformationsChanged -= OnTransformationsChanged;
            _singleTapGestureRecognizer.SingleTap -= OnSingleTap;
            _singlePointerScrollGestureRecognizer.Scroll -= OnScroll;
            _touchGestureRecognizer.TouchUp -= OnTouchUp;
            _touchGestureRecognizer.TouchDown -= OnTouchDown;

            _renderingModelRepository.Items.Changed -= OnRenderingModelsCollectionChanged;
            _renderingModelRepository.Items.ItemsRemoved -= OnRenderingModelsRemoved;

            // The synchronization service, rendering model repository, gesture recognizers and
            // transformations provider are disposed only after every handler attached to them has
            // been removed.
            _synchronizationService.Dispose();
            _renderingModelRepository.Dispose();

            _singleTapGestureRecognizer.Dispose();
            _touchGestureRecognizer.Dispose();
            _singlePointerScrollGestureRecognizer.Dispose();

            _transformationsProvider.Dispose();

            _drawingsView.DrawingModelsCollection = null;
            _drawingsView.ClearSelection();

            // Resets the shared chart mode, since this controller no longer handles drags once it
            // is disposed.
            if (ChartModeVariableValueSource.Value == ChartMode.DragNewDrawings) {
                ChartModeVariableValueSource.SetValue(ChartMode.DragOrZoom);
            }
        }
    }
}
