/*
 * Bar geometry in pixels: bar width, gap, wick width and total bar width.
 */
namespace Mobile.ViewModels.Chart
{
    public interface IZoomParameters
    {
        double BarWidthPixels { get; }
        double DistanceBetweenBarsPixels { get; }
        double WickWidthPixels { get; }
        double TotalBarWidthPixels { get; }
    }
}
