/*
 * Registered once in the container; each call creates a new line-style synchronizer whose initial
 * sync runs inside its constructor.
 */
using Core.Container.Attributes;
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.PluginSystem;

namespace Mobile.AlgoModel.Indicators {
    [Export(InstanceKind.Single, typeof(ISynchronizeIndicatorLineStylesUIThreadServiceFactory))]
    public class SynchronizeIndicatorLineStylesUIThreadServiceFactory : ISynchronizeIndicatorLineStylesUIThreadServiceFactory {
        public ISynchronizeIndicatorLineStylesUIThreadService Create(IUIThreadIndicatorSettings indicatorSettings,
                                                                     IUIThreadLineStyles uiThreadLineStyles,
                                                                     IMainThreadIndicatorInstance mainThreadIndicatorInstance) {
            // Only the settings and the UI line styles reach the service; the main-thread
            // indicator instance is not passed on.
            return new SynchronizeIndicatorLineStylesUIThreadService(indicatorSettings, uiThreadLineStyles);
        }
    }
}
