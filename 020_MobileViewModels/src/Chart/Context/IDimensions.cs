/*
 * Two layout sizes: indicator panel vertical padding and vertical grid step.
 */
namespace Mobile.ViewModels.Chart.Context
{
    public interface IDimensions
    {
        double IndicatorPanelVerticalPadding { get; }
        double VerticalGridStep { get; }
    }
}
