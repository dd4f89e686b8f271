/*
 * Creates the UI-thread service that synchronizes indicator line styles, built from the UI-thread
 * settings, the line styles and the main-thread indicator instance.
 */
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.PluginSystem;

namespace Mobile.AlgoModel.Indicators
{
	public interface ISynchronizeIndicatorLineStylesUIThreadServiceFactory
	{
		ISynchronizeIndicatorLineStylesUIThreadService Create(IUIThreadIndicatorSettings indicatorSettings, IUIThreadLineStyles uiThreadLineStyles, IMainThreadIndicatorInstance mainThreadIndicatorInstance);
	}
}
