/*
 * Drives a beam drawing on the chart: it creates the beam's rendering model, restyles it,
 * hit-tests taps, drags its parts, re-projects it when transformations change, and writes its
 * points back. All line geometry is delegated to the three-point line strategy, and the angle
 * service keeps the label consistent with that line. In MoveShape and HandleTransformationChanges
 * the line model is updated first, and the label is then re-derived from it, so the label always
 * reads fresh coordinates. The line model holds the chart-space start and end points that
 * UpdateDrawingPoints copies back into the drawing.
 */
using Core.Container.Attributes;
using Mobile.Domain.Chart;
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.NewDrawings.Shapes;
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Panels.Drawings;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Geometry;

namespace Mobile.ViewModels.Chart.NewDrawings.DrawingModels.TrendLines
{
	/// <summary>
	/// Exported under the "Chart" contract name as IBeamInteractionStrategy.
	/// </summary>
	[Export(InstanceKind.Single, "Chart", typeof(IBeamInteractionStrategy))]
	public class BeamInteractionStrategy :
        AbstractRenderingModelInteractionStrategy<IBeamRenderingModel, IUIThreadBeam>, IBeamInteractionStrategy
    {
	    #region Fields

	    private readonly IBeamAngleService _angleService;
	    private readonly ILineParametersFactory _lineParametersFactory;
	    private readonly IThreePointsLineInteractionStrategy _threePointsLineInteractionStrategy;

	    /// <summary>
	    /// The dot tap tolerance is converted to pixels once, when the instance is created, and is
	    /// reused for the coarse boundary test in GetTappedShape.
	    /// </summary>
	    private readonly double _maxDotsTapDistanceInPixels = ChartConstants.DotsTapDistanceInDiu.ToPixels();

        #endregion

        #region Constructors

        /// <summary>
        /// The base class is bound to UIThreadDrawingType.Beam, which ties this strategy to beam
        /// drawings.
        /// </summary>
        public BeamInteractionStrategy(IThreePointsLineInteractionStrategy threePointsLineInteractionStrategy,
            IBeamAngleService angleService, ILineParametersFactory lineParametersFactory) : base(UIThreadDrawingType.Beam)
		{
			_threePointsLineInteractionStrategy = threePointsLineInteractionStrategy;
			_angleService = angleService;
			_lineParametersFactory = lineParametersFactory;
		}

        #endregion

        #region Interface Implementations
        #region IBeamInteractionStrategy

        /// <summary>
        /// A drawing without complete points gets a default placement derived from the screen. A
        /// complete drawing is projected from its stored price and time.
        /// </summary>
        public override IBeamRenderingModel CreateRenderingModel(IUIThreadBeam drawing,
            Bounds screenBounds, IUIThreadTransformationsProvider transformationsProvider,
            IThreadSafeChartSymbol threadSafeSymbol)
        {
            // A drawing counts as new when either point is null or lacks a price or a time.
            if (_threePointsLineInteractionStrategy.IsNewDrawing(drawing.StartPoint, drawing.EndPoint))
            {
                // The default beam is inset by a quarter of the screen on each side. On an 800x400
                // screen, height is 100 and width is 200, so start is (200,300) and end is
                // (600,100). Both pixels are then converted to chart points.
                var height = screenBounds.Height / 4;
                var width = screenBounds.Width / 4;
                var startCoordinates = PixelCoordinates.Create(width, screenBounds.Height - height);
                var endCoordinates = PixelCoordinates.Create(screenBounds.Width - width, height);
                var startPoint = transformationsProvider.GetPoint(startCoordinates);
                var endPoint = transformationsProvider.GetPoint(endCoordinates);
                return CreateDrawingModel(drawing, startCoordinates, endCoordinates, startPoint, endPoint);
            }
            else
            {
                // The stored price and time are copied into new Point instances. These instances,
                // not the drawing's own point objects, become the line model's start and end.
                IPoint start = new Point(drawing.StartPoint.Price, drawing.StartPoint.DateTime);
                IPoint end = new Point(drawing.EndPoint.Price, drawing.EndPoint.DateTime);
                var startPixel = transformationsProvider.GetPixelCoordinates(start);
                var endPixel = transformationsProvider.GetPixelCoordinates(end);
                return CreateDrawingModel(drawing, startPixel, endPixel, start, end);
            }
        }

        /// <summary>
        /// Applies only style changes: label visibility and color, line parameters and the extend
        /// flag. Positions are left as they are.
        /// </summary>
        public override void UpdateRenderingModel(IBeamRenderingModel renderingModel, IUIThreadBeam drawing)
        {
	        _angleService.AdjustTextShape(renderingModel.TextShape, drawing);

            var lineParameters = _lineParametersFactory.CreateFromDrawing(drawing);
            _threePointsLineInteractionStrategy.UpdateRenderingModel(renderingModel.LineModel, drawing.ExtendToInfinity,
                lineParameters);
        }

        /// <summary>
        /// A coarse test against the line's bounding box, widened by the dot tolerance, rejects far
        /// taps early and returns null. The label itself is never returned, because only the line
        /// model's shapes are hit-tested.
        /// </summary>
        public override IShape GetTappedShape(IBeamRenderingModel renderingModel, PixelCoordinates pixelCoordinates)
        {
            if (!renderingModel.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
            {
                return null;
            }

            return _threePointsLineInteractionStrategy.GetTappedShape(renderingModel.LineModel, pixelCoordinates);
        }

        /// <summary>
        /// The line is moved first, and the label then takes its position, text and alignment from
        /// the updated line model.
        /// </summary>
        public override void MoveShape(IBeamRenderingModel renderingModel, IShape shape, PixelCoordinates newCenterCoordinates,
            IUIThreadTransformationsProvider transformationsProvider)
        {
            _threePointsLineInteractionStrategy.MoveShape(renderingModel.LineModel, shape, newCenterCoordinates, transformationsProvider);
            _angleService.AdjustTextShape(renderingModel.TextShape, renderingModel.LineModel);
        }

        /// <summary>
        /// The same order as MoveShape: re-project the line, then rebuild the label from it.
        /// </summary>
        public override void HandleTransformationChanges(IBeamRenderingModel renderingModel,
            IUIThreadTransformationsProvider transformationsProvider)
        {
            _threePointsLineInteractionStrategy.HandleTransformationChanges(renderingModel.LineModel, transformationsProvider);
            _angleService.AdjustTextShape(renderingModel.TextShape, renderingModel.LineModel);
        }

        /// <summary>
        /// Writes into the drawing's existing StartPoint and EndPoint objects, so both must be
        /// non-null here. The values come from the chart-space points that moves and creation store
        /// in the line model.
        /// </summary>
        public override void UpdateDrawingPoints(IBeamRenderingModel renderingModel, IUIThreadBeam drawing)
        {
            drawing.StartPoint.Price = renderingModel.LineModel.StartPoint.Price;
            drawing.StartPoint.DateTime = renderingModel.LineModel.StartPoint.DateTime;
            drawing.EndPoint.Price = renderingModel.LineModel.EndPoint.Price;
            drawing.EndPoint.DateTime = renderingModel.LineModel.EndPoint.DateTime;
        }

        #endregion
        #endregion

        #region Methods

        /// <summary>
        /// Shared by both creation branches. The label is built from the same pixel endpoints as
        /// the line, so it starts consistent with the line, and the model carries the drawing's id
        /// and type.
        /// </summary>
        private IBeamRenderingModel CreateDrawingModel(IUIThreadBeam drawing,
            PixelCoordinates startCoordinates, PixelCoordinates endCoordinates, IPoint startPoint, IPoint endPoint)
        {
            var textShape = _angleService.CreateTextShape(startCoordinates, endCoordinates, drawing);
            var lineParameters = _lineParametersFactory.CreateFromDrawing(drawing);
            var lineModel = _threePointsLineInteractionStrategy.CreateRenderingModel(startCoordinates, endCoordinates,
                startPoint, endPoint, lineParameters, drawing.ExtendToInfinity);
            return new BeamRenderingModel(drawing.DrawingId, drawing.DrawingType, textShape, lineModel);
        }

        #endregion
    }
}
