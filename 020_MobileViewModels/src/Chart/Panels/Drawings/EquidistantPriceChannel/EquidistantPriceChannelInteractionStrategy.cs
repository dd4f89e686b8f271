/*
 * Handles touch interaction for equidistant price channel drawings on a chart panel: default
 * placement, hit testing and dragging, through hooks overridden from
 * DrawingInteractionStrategyBase. IsTapedInDrawing records the tapped shape in
 * _selectedShapeViewModel, and Scroll uses that shape to choose the edit. A line moves the whole
 * channel, the double-width marker changes the channel's distance, and any other marker moves the
 * segment endpoint it sits on. EndScroll clears the selection. Pixel positions are converted to
 * prices through the panel's Y transformation and to times through the chart's date-time
 * calculator.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Geometry;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Drawings.Interaction;
using Mobile.ViewModels.Chart.Panels.Drawings.Shapes;
using Mobile.ViewModels.MvcAbstractions;

namespace Mobile.ViewModels.Chart.Panels.Drawings.EquidistantPriceChannel
{
	[Export(InstanceKind.PerDependency, "Chart", typeof(IEquidistantPriceChannelInteractionStrategy))]
	public class EquidistantPriceChannelInteractionStrategy : DrawingInteractionStrategyBase<IChartEquidistantPriceChannelViewModel>,
		IEquidistantPriceChannelInteractionStrategy
	{
		private readonly IShapeTapCheckingService _shapeTapCheckingService;
		/// <summary>
		/// Shape grabbed by the current gesture; it is shared between IsTapedInDrawing, Scroll and
		/// EndScroll and is null between gestures.
		/// </summary>
		private IShapeViewModel? _selectedShapeViewModel;
		public override System.Collections.Generic.IEnumerable<DrawingType> SupportedDrawingTypes { get; } = new[] { DrawingType.EquidistantPriceChannel };

		public EquidistantPriceChannelInteractionStrategy(IPanelContext panelContext, IViewWithSize gridArea, IShapeTapCheckingService shapeTapCheckingService)
			: base(panelContext, gridArea)
		{
			_shapeTapCheckingService = shapeTapCheckingService;
		}
		/// <summary>
		/// A default placement is needed as soon as any of the four coordinates (start or end
		/// price, start or end time) is missing.
		/// </summary>
		protected override bool NeedSetDefaultLocation(IChartEquidistantPriceChannelViewModel chartDrawingViewModel)
			=> !(chartDrawingViewModel.StartPointViewModel.Price != null
				&& chartDrawingViewModel.EndPointViewModel.Price != null
				&& chartDrawingViewModel.StartPointViewModel.DateTime != null
				&& chartDrawingViewModel.EndPointViewModel.DateTime != null);

		/// <summary>
		/// The start point sits at a quarter of the width and five sixths of the height, and the
		/// end point at three quarters of the width and two sixths of the height. pixelPositionY
		/// feeds the start point and pixelPositionStartY feeds the end point. With a 400x600 grid
		/// area, the start is at (100, 500) and the end at (300, 200).
		/// </summary>
		protected override void SetDefaultLocation(IChartEquidistantPriceChannelViewModel equidistantPriceChannelViewModel)
		{
			IYTransformation yTransformation = PanelContext.YTransformation;
			IDateTimeTransformation dateTimeTransformation = PanelContext.ChartContext.DateTimeTransformation;
			IDateTimeTransformationCalculator calculator = PanelContext.ChartContext.DateTimeTransformationCalculator;
			double pixelPositionX = 3 * GridArea.Width / 4.0;
			double pixelPositionStartX = GridArea.Width / 4.0;
			double pixelPositionStartY = 2 * GridArea.Height / 6.0;
			double pixelPositionY = 5 * GridArea.Height / 6.0;
			double startPrice = yTransformation.GetPriceByPixel(pixelPositionY);
			double endPrice = yTransformation.GetPriceByPixel(pixelPositionStartY);
			DateTime startDate = calculator.GetDateTimeByPixel(dateTimeTransformation, pixelPositionStartX);
			DateTime endDate = calculator.GetDateTimeByPixel(dateTimeTransformation, pixelPositionX);
			var startPoint = new Point(startPrice, startDate);
			var endPoint = new Point(endPrice, endDate);
			PixelCoordinates startPointCoordinates = PixelCoordinates.Create(pixelPositionStartX, pixelPositionY);
			PixelCoordinates endPointCoordinates = PixelCoordinates.Create(pixelPositionX, pixelPositionStartY);
			equidistantPriceChannelViewModel.UpdatePoints(startPoint, endPoint, new Segment(startPointCoordinates, endPointCoordinates));
			// Both distances are a third of the vertical span, in price and in pixels, so they
			// describe the same gap. In the 400x600 example, the pixel distance is (500 - 200) / 3
			// = 100.
			double distance = (endPrice - startPrice) / 3;
			double distanceInPixels = (pixelPositionY - pixelPositionStartY) / 3;
			equidistantPriceChannelViewModel.UpdateDistance(distance, distanceInPixels);
		}

		protected override bool IsTapedInDrawing(IChartEquidistantPriceChannelViewModel equidistantPriceChannelViewModel,
			PixelCoordinates pixelCoordinates)
		{
			// Once a shape is selected, no new hit test runs; the call only reports whether that
			// shape belongs to this channel, so a drag keeps its shape even when the finger leaves
			// it.
			if (_selectedShapeViewModel != null)
			{
				return equidistantPriceChannelViewModel.Markers.Any(model => model == _selectedShapeViewModel)
				       || equidistantPriceChannelViewModel.Lines.Any(line => line == _selectedShapeViewModel);
			}

			// Markers are tested before lines, so a marker wins where both are hit. The cast gives
			// the ?? operator one common type for the marker and line results.
			_selectedShapeViewModel = (IShapeViewModel)equidistantPriceChannelViewModel.Markers.FirstOrDefault(m => _shapeTapCheckingService.IsTapped(m, pixelCoordinates))
			                          ?? equidistantPriceChannelViewModel.Lines.FirstOrDefault(l => _shapeTapCheckingService.IsTapped(l, pixelCoordinates));
			return _selectedShapeViewModel != null;
		}

		protected override void Scroll(IChartEquidistantPriceChannelViewModel equidistantChannelViewModel, PixelCoordinates pixelCoordinates,
			PixelDelta pixelDelta)
		{
			// Without a selected shape the gesture doesn't change the channel.
			if (_selectedShapeViewModel == null)
			{
				return;
			}
			IYTransformation transformation = PanelContext.YTransformation;
			switch (_selectedShapeViewModel)
			{
				case ILineShapeViewModel _:
					MoveLine(equidistantChannelViewModel, pixelDelta);
					return;
				case IMarkerViewModel markerViewModel:
				{
					if (IsMiddlePointMarker(markerViewModel))
					{
						// The distance can't be adjusted relatively until a pixel distance exists.
						if (!equidistantChannelViewModel.DistanceInPixels.HasValue)
						{
							return;
						}
						// Moving the finger down shrinks the distance. For example, 100 px with
						// DeltaY = 20 gives 80 px, and the price distance is then recomputed from
						// those 80 px.
						double newDistanceInPixels = equidistantChannelViewModel.DistanceInPixels.Value - pixelDelta.DeltaY;
						double newDistance = transformation.GetPriceDistanceFromPixelDistance(newDistanceInPixels);
						equidistantChannelViewModel.UpdateDistance(newDistance, newDistanceInPixels);
					}
					else
					{
						// Both are called, and each acts only if the marker's coordinates equal
						// its own segment endpoint.
						MoveStartPointIfNeeded(equidistantChannelViewModel, pixelDelta, markerViewModel);
						MoveEndPointIfNeeded(equidistantChannelViewModel, pixelDelta, markerViewModel);
					}
					return;
				}
			}
			// Reached only when the selected shape is neither a line nor a marker.
			throw new ArgumentOutOfRangeException($"Invalid shape view model type - {_selectedShapeViewModel?.GetType()}");
		}

		private void MoveStartPointIfNeeded(IChartEquidistantPriceChannelViewModel equidistantChannelViewModel, PixelDelta pixelDelta, IMarkerViewModel markerViewModel)
		{
			if (equidistantChannelViewModel.Segment == null
			    || !markerViewModel.PointCoordinates.HasValue)
			{
				return;
			}
			// The marker is matched to the start point by exact equality of pixel coordinates.
			if (markerViewModel.PointCoordinates.Value == equidistantChannelViewModel.Segment.StartPoint
			    && MovePoint(equidistantChannelViewModel.Segment.StartPoint, pixelDelta, out IPoint? movedPoint, out PixelCoordinates movedStartPointCoordinates))
			{
				// The end point keeps its existing price, time and pixel position; only the start
				// moves.
				var endPoint = new Point(equidistantChannelViewModel.EndPointViewModel.Price, equidistantChannelViewModel.EndPointViewModel.DateTime);
				equidistantChannelViewModel.UpdatePoints(movedPoint, endPoint, new Segment(movedStartPointCoordinates, equidistantChannelViewModel.Segment.EndPoint));
			}
		}

		private void MoveEndPointIfNeeded(IChartEquidistantPriceChannelViewModel equidistantChannelViewModel, PixelDelta pixelDelta, IMarkerViewModel markerViewModel)
		{
			if (equidistantChannelViewModel.Segment == null
				|| !markerViewModel.PointCoordinates.HasValue)
			{
				return;
			}
			if (markerViewModel.PointCoordinates.Value == equidistantChannelViewModel.Segment.EndPoint
				&& MovePoint(equidistantChannelViewModel.Segment.EndPoint, pixelDelta, out IPoint? movedPoint, out PixelCoordinates movedEndPointCoordinates))
			{
				// The start point keeps its existing price, time and pixel position; only the end
				// moves.
				var startPoint = new Point(equidistantChannelViewModel.StartPointViewModel.Price, equidistantChannelViewModel.StartPointViewModel.DateTime);
				equidistantChannelViewModel.UpdatePoints(startPoint, movedPoint, new Segment(equidistantChannelViewModel.Segment.StartPoint, movedEndPointCoordinates));
			}
		}

		protected override void EndScroll(IChartEquidistantPriceChannelViewModel chartDrawingViewModel)
		{
			// The base handling runs first, and the selection is then cleared so the next tap runs
			// a fresh hit test.
			base.EndScroll(chartDrawingViewModel);
			_selectedShapeViewModel = null;
		}

		/// <summary>
		/// The middle marker is recognised by its double-width aura, not by its position.
		/// </summary>
		private bool IsMiddlePointMarker(IMarkerViewModel markerViewModel)
			=> markerViewModel.AuraMode == AuraMode.DoubleWidth;
		
		/// <summary>
		/// The same delta is applied to both endpoints, so the channel is translated.
		/// UpdateDistance is not called, so the channel width stays the same.
		/// </summary>
		private void MoveLine(IChartEquidistantPriceChannelViewModel channelViewModel, PixelDelta pixelDelta)
		{
			if (channelViewModel.Segment == null)
			{
				return;
			}
			if (MovePoint(channelViewModel.Segment.StartPoint, pixelDelta, out IPoint? startPoint, out PixelCoordinates startPointCoordinates)
			    && MovePoint(channelViewModel.Segment.EndPoint, pixelDelta, out IPoint? endPoint, out PixelCoordinates endPointCoordinates))
			{
				channelViewModel.UpdatePoints(startPoint, endPoint, new Segment(startPointCoordinates, endPointCoordinates));
			}
		}

		/// <summary>
		/// Shifts the coordinates by the delta and converts the result back to price and time; it
		/// returns true on every path. For example, (100, 500) with delta (10, -20) becomes (110,
		/// 480).
		/// </summary>
		private bool MovePoint(PixelCoordinates coordinates, PixelDelta pixelDelta, [NotNullWhen(true)] out IPoint? newPoint,
			[NotNullWhen(true)] out PixelCoordinates newCoordinates)
		{
			newPoint = null;
			newCoordinates = PixelCoordinates.Create(0, 0);
			IYTransformation yTransformation = PanelContext.YTransformation;
			IDateTimeTransformation dateTimeTransformation = PanelContext.ChartContext.DateTimeTransformation;
			IDateTimeTransformationCalculator calculator = PanelContext.ChartContext.DateTimeTransformationCalculator;
			double newCoordinatesX = coordinates.X + pixelDelta.DeltaX;
			double newCoordinatesY = coordinates.Y + pixelDelta.DeltaY;
			newCoordinates = PixelCoordinates.Create(newCoordinatesX, newCoordinatesY);
			DateTime time = calculator.GetDateTimeByPixel(dateTimeTransformation, newCoordinatesX);
			double price = yTransformation.GetPriceByPixel(newCoordinatesY);
			newPoint = new Point(price, time);
			return true;
		}
	}
}
