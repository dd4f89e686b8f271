/*
 * Handles Fibonacci retracement drawings by passing all pivot-line work to the three-points line
 * strategy and keeping the levels in step through the levels service. CreateRenderingModel either
 * places a default pivot on screen, for a drawing the line strategy reports as new, or maps the
 * stored price and time points to pixels. Both paths build the pivot model, wrap it with the
 * symbol and generate the levels. Moving a shape or changing the transformations adjusts the pivot
 * first and then the levels.
 */
using Core.Container.Attributes;
using Mobile.Domain.Chart;
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.NewDrawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.NewDrawings.Shapes;
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Panels.Drawings;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Geometry;

namespace Mobile.ViewModels.Chart.NewDrawings.DrawingModels.Fibonacci
{
    [Export(InstanceKind.Single, "Chart", typeof(IFibonacciRetracementInteractionStrategy))]
    public class FibonacciRetracementInteractionStrategy : AbstractRenderingModelInteractionStrategy<IFibonacciRetracementRenderingModel, IUIThreadFibonacciRetracement>, IFibonacciRetracementInteractionStrategy
    {
        private readonly IFibonacciLevelsService _levelsService;
        private readonly ILineParametersFactory _lineParametersFactory;
        private readonly IThreePointsLineInteractionStrategy _threePointsLineInteractionStrategy;
        /// <summary>
        /// The tap tolerance is converted to pixels once, when the strategy is constructed.
        /// </summary>
        private readonly double _maxDotsTapDistanceInPixels = ChartConstants.DotsTapDistanceInDiu.ToPixels();

        public FibonacciRetracementInteractionStrategy(IThreePointsLineInteractionStrategy threePointsLineInteractionStrategy, ILineParametersFactory lineParametersFactory, IFibonacciLevelsService levelsService) : base(UIThreadDrawingType.FibonacciRetracement)
        {
            _threePointsLineInteractionStrategy = threePointsLineInteractionStrategy;
            _lineParametersFactory = lineParametersFactory;
            _levelsService = levelsService;
        }

        public override IFibonacciRetracementRenderingModel CreateRenderingModel(IUIThreadFibonacciRetracement drawing, Bounds screenBounds, IUIThreadTransformationsProvider transformationsProvider, IThreadSafeChartSymbol threadSafeSymbol)
        {
            if (_threePointsLineInteractionStrategy.IsNewDrawing(drawing.StartPoint, drawing.EndPoint))
            {
                // Default pivot for a screen of 800x400: the offsets are 100 and 200, so the start
                // is (200, 300) and the end y uses the horizontal offset, giving (600, 200).
                var firstVerticalOffset = screenBounds.Height/4;
                var firstHorizontalOffset = screenBounds.Width/4;
                var startCoordinates = PixelCoordinates.Create(firstHorizontalOffset, screenBounds.Height - firstVerticalOffset);
                var endCoordinates = PixelCoordinates.Create(screenBounds.Width - firstHorizontalOffset, firstHorizontalOffset);
                // Both pixel positions are converted to chart points, so the pivot model holds
                // pixel and price/time data together.
                var startPoint = transformationsProvider.GetPoint(startCoordinates);
                var endPoint = transformationsProvider.GetPoint(endCoordinates);
                return CreateRenderingModel(drawing, startCoordinates, endCoordinates, startPoint, endPoint, threadSafeSymbol);
            }

            // Copies the stored price and time into new Point objects before they are mapped to
            // pixels.
            IPoint drawingStartPoint = new Point(drawing.StartPoint.Price, drawing.StartPoint.DateTime);
            IPoint drawingEndPoint = new Point(drawing.EndPoint.Price, drawing.EndPoint.DateTime);
            var startPixelCoordinates = transformationsProvider.GetPixelCoordinates(drawingStartPoint);
            var endPixelCoordinates = transformationsProvider.GetPixelCoordinates(drawingEndPoint);

            return CreateRenderingModel(drawing, startPixelCoordinates, endPixelCoordinates, drawingStartPoint, drawingEndPoint, threadSafeSymbol);
        }

        public override void UpdateRenderingModel(IFibonacciRetracementRenderingModel renderingModel, IUIThreadFibonacciRetracement drawing)
        {
            // The pivot gets its own line parameters, separate from the ones the levels service
            // builds for the level lines.
            var lineParameters = _lineParametersFactory.CreateForPivotLine(drawing);
            _threePointsLineInteractionStrategy.UpdateRenderingModel(renderingModel.PivotLineModel, false, lineParameters);
            _levelsService.UpdateRenderingModel(renderingModel, drawing);
        }

        public override IShape GetTappedShape(IFibonacciRetracementRenderingModel renderingModel, PixelCoordinates pixelCoordinates)
        {
            // Taps outside the model boundary, widened by the tap tolerance, return null without
            // asking the line strategy.
            if (!renderingModel.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
            {
                return null;
            }

            // Only pivot-line shapes can be returned; level lines and labels are never tap
            // targets.
            return _threePointsLineInteractionStrategy.GetTappedShape(renderingModel.PivotLineModel, pixelCoordinates);
        }

        public override void MoveShape(IFibonacciRetracementRenderingModel renderingModel, IShape shape, PixelCoordinates newCenterCoordinates, IUIThreadTransformationsProvider transformationsProvider)
        {
            _threePointsLineInteractionStrategy.MoveShape(renderingModel.PivotLineModel, shape, newCenterCoordinates, transformationsProvider);
            // Levels are recomputed after the pivot moves, because their positions and prices come
            // from the pivot.
            _levelsService.AdjustLevels(renderingModel);
        }

        public override void HandleTransformationChanges(IFibonacciRetracementRenderingModel renderingModel, IUIThreadTransformationsProvider transformationsProvider)
        {
            _threePointsLineInteractionStrategy.HandleTransformationChanges(renderingModel.PivotLineModel, transformationsProvider);
            _levelsService.AdjustLevels(renderingModel);
        }

        public override void UpdateDrawingPoints(IFibonacciRetracementRenderingModel renderingModel, IUIThreadFibonacciRetracement drawing)
        {
            var source = renderingModel.PivotLineModel;
            // Price and time are copied field by field into the drawing's existing point objects.
            drawing.StartPoint.Price = source.StartPoint.Price;
            drawing.StartPoint.DateTime = source.StartPoint.DateTime;
            drawing.EndPoint.Price = source.EndPoint.Price;
            drawing.EndPoint.DateTime = source.EndPoint.DateTime;
        }

        private IFibonacciRetracementRenderingModel CreateRenderingModel(IUIThreadFibonacciRetracement drawing, PixelCoordinates startCoordinates, PixelCoordinates endCoordinates, IPoint startPoint, IPoint endPoint, IThreadSafeChartSymbol threadSafeSymbol)
        {
            // Passing extendToInfinity as false keeps the pivot a finite segment between its two
            // points.
            var pivotLineModel = _threePointsLineInteractionStrategy.CreateRenderingModel(startCoordinates, endCoordinates, startPoint, endPoint, _lineParametersFactory.CreateForPivotLine(drawing), extendToInfinity: false);
            var fibonacciRenderingModel = new FibonacciRetracementRenderingModel(drawing.DrawingId, pivotLineModel, threadSafeSymbol);
            _levelsService.UpdateRenderingModel(fibonacciRenderingModel, drawing);
            return fibonacciRenderingModel;
        }
    }
}
