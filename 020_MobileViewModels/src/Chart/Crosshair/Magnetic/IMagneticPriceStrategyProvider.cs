/*
 * Picks the magnetic price strategy to use for a given chart plot type.
 */
using Mobile.Domain.Chart;

namespace Mobile.ViewModels.Chart.Crosshair.Magnetic
{
    public interface IMagneticPriceStrategyProvider
    {
        IMagneticPriceStrategy GetStrategy(ChartPlotType plotType);
    }
}
