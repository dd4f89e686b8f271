using System;

namespace Mobile.ViewModels.Chart.Extensions
{
	public static class ZoomParametersExtensions
	{
		/// <summary>
		/// Sometimes indexDistance = 0. This can happen if all bars are too far apart
		/// or if pixel distange between two given indexes is 0. In this case we should return at least 1
		/// </summary>
		public static int GetIndexDistanceForVerticalGridLines(this IZoomParameters zoomParameters, double pixelDistance)
		{
			// Example: 95 pixels over 10-pixel bars gives 9. The checked cast throws when the
			// quotient does not fit in an int.
			int indexDistance = checked((int)(pixelDistance / zoomParameters.TotalBarWidthPixels));
			return Math.Max(1, indexDistance);
		}
	}
}
