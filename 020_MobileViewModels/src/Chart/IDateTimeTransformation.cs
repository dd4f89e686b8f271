/*
 * Horizontal mapping state: end index, x coordinate and zoom parameters.
 */
namespace Mobile.ViewModels.Chart
{
    public interface IDateTimeTransformation
    {
        int EndIndex { get; }

        ChartXCoordinate XCoordinate { get; }

        IZoomParameters ZoomParameters { get; }
    }
}
