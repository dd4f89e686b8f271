/*
 * Singleton factory for parameter-value synchronizers. The container injects the main-thread
 * dispatcher once, and every service it creates shares it, while the caller supplies the
 * per-indicator settings, UI values and main-thread instance.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.AlgoModel.Indicators.Parameters;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.PluginSystem;

namespace Mobile.AlgoModel.Indicators {
    [Export(InstanceKind.Single, typeof(ISynchronizeIndicatorParameterValuesUIThreadServiceFactory))]
    public class SynchronizeIndicatorParameterValuesUIThreadServiceFactory : ISynchronizeIndicatorParameterValuesUIThreadServiceFactory {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        public SynchronizeIndicatorParameterValuesUIThreadServiceFactory(IMainThreadDispatcher mainThreadDispatcher) {
            _mainThreadDispatcher = mainThreadDispatcher;
        }

        public ISynchronizeIndicatorParameterValuesUIThreadService Create(IUIThreadIndicatorSettings indicatorSettings,
                                                                          IUIThreadParameterValues uiThreadParameterValues,
                                                                          IMainThreadIndicatorInstance mainThreadIndicatorInstance) {
            // The new service subscribes and pushes the initial values in its constructor, so
            // creating it already has side effects.
            return new SynchronizeIndicatorParameterValuesUIThreadService(indicatorSettings, uiThreadParameterValues, mainThreadIndicatorInstance, _mainThreadDispatcher);
        }
    }
}
