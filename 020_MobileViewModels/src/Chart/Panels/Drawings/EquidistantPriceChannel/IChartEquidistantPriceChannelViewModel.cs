/*
 * Exposes an equidistant price channel drawing for the chart. Two point view models and a segment
 * give the base line, a distance in price and an optional distance in pixels give the offset, and
 * line and marker shapes are listed for display.
 */
using System.Collections.Generic;
using Mobile.Domain.Chart;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Geometry;
using Mobile.ViewModels.Chart.Panels.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Panels.Drawings.EquidistantPriceChannel
{
	public interface IChartEquidistantPriceChannelViewModel : IChartDrawingViewModel
	{
		IPointViewModel StartPointViewModel { get; }

		IPointViewModel EndPointViewModel { get; }

		Segment Segment { get; }

		double DistanceInPrice { get; }

		double? DistanceInPixels { get; }

		bool ExtendToInfinity { get; set; }

		bool ShowAngle { get; set; }

		IEnumerable<ILineShapeViewModel> Lines { get; }

		IEnumerable<IMarkerViewModel> Markers { get; }
		
		void UpdatePoints(IPoint startPoint, IPoint endPoint, Segment segment);
		
		void UpdateDistance(double distanceInPrice, double distanceInPixels);
	}
}
