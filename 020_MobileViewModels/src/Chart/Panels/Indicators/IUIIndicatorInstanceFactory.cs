/*
 * Creates a UI-thread indicator instance from its UI-thread settings and the chart context.
 */
using Mobile.AlgoModel.Indicators;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
	public interface IUIIndicatorInstanceFactory
	{
		IUIThreadIndicatorInstance Create(IUIThreadIndicatorSettings settings, IChartContext chartContext);
	}
}
