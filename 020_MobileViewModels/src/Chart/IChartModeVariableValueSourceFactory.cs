/*
 * Creates the variable value source holding a ChartMode.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Chart
{
    public interface IChartModeVariableValueSourceFactory
    {
        IVariableValueSource<ChartMode> Create();
    }
}
