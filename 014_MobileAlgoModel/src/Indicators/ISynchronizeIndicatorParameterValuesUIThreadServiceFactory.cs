/*
 * Creates the UI-thread service that synchronizes indicator parameter values, built from the
 * UI-thread settings, the parameter values and the main-thread indicator instance.
 */
using Mobile.AlgoModel.Indicators.Parameters;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.PluginSystem;

namespace Mobile.AlgoModel.Indicators
{
	public interface ISynchronizeIndicatorParameterValuesUIThreadServiceFactory
	{
		ISynchronizeIndicatorParameterValuesUIThreadService Create(IUIThreadIndicatorSettings indicatorSettings, IUIThreadParameterValues uiThreadParameterValues,
			IMainThreadIndicatorInstance mainThreadIndicatorInstance);
	}
}
