/*
 * Adjusts a desired x coordinate under a coercion mode, given the chart context, and returns it.
 */
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart
{
    public interface IStartCoordinateCoerceService
    {
        ChartXCoordinate Coerce(ChartXCoordinate desiredXCoordinate, CoercionMode coercionMode, IChartContext chartContext);
    }
}
