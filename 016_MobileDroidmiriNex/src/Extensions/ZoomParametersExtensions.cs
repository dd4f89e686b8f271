/*
 * Computes the index distance between vertical chart grid lines from a spacing taken from the
 * size_0_25_large dimension resource.
 */
using Android.Content.Res;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Extensions;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class ZoomParametersExtensions
    {
        public static int GetIndexDistanceForVerticalGridLines(this IZoomParameters zoomParameters, Resources resources)
        {
            // Resources.GetDimension returns the dimension scaled to the current display metrics
            // as a float, and that value is what the view-model overload receives.
            var gridLineDistanceInDp = resources.GetDimension(Resource.Dimension.size_0_25_large);
            return zoomParameters.GetIndexDistanceForVerticalGridLines(gridLineDistanceInDp);
        }
    }
}
