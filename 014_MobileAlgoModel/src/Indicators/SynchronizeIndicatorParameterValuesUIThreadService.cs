/*
 * Propagates an indicator's parameter values from its settings to two places. The UI-thread
 * parameter values are updated immediately. The main-thread indicator instance is then updated
 * through the dispatcher. This runs once at construction and again on every
 * ParameterValuesUpdated, until Dispose detaches the handler.
 */
using System.Threading;
using Core.Framework.Extension.Threading;
using Mobile.AlgoModel.Indicators.Parameters;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.PluginSystem;

namespace Mobile.AlgoModel.Indicators {
    public class SynchronizeIndicatorParameterValuesUIThreadService : ISynchronizeIndicatorParameterValuesUIThreadService {
        private readonly IUIThreadIndicatorSettings _indicatorSettings;
        private readonly IUIThreadParameterValues _uiThreadParameterValues;
        private readonly IMainThreadIndicatorInstance _mainThreadIndicatorInstance;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        public SynchronizeIndicatorParameterValuesUIThreadService(IUIThreadIndicatorSettings indicatorSettings,
                                                                  IUIThreadParameterValues uiThreadParameterValues,
                                                                  IMainThreadIndicatorInstance mainThreadIndicatorInstance,
                                                                  IMainThreadDispatcher mainThreadDispatcher) 
        {
            _indicatorSettings = indicatorSettings;
            _uiThreadParameterValues = uiThreadParameterValues;
            _mainThreadIndicatorInstance = mainThreadIndicatorInstance;
            _mainThreadDispatcher = mainThreadDispatcher;
            _indicatorSettings.ParameterValuesUpdated += Synchronize;
            // This initial call gives the UI copy and the main-thread instance the current values
            // before any update event arrives.
            Synchronize();
        }

        /// <summary>
        /// async void: the event raiser does not wait for the main-thread work.
        /// </summary>
        private async void Synchronize() {
            // The UI side is updated synchronously first, so UI readers see the new values before
            // the main thread applies them.
            _uiThreadParameterValues.Update(_indicatorSettings.ParameterValues);
            await _mainThreadDispatcher.ExecuteAsync(() => {
                // ParameterValues is read when the lambda runs on the main thread, not when it was
                // queued, so two quick updates can both apply the later dictionary.
                _mainThreadIndicatorInstance.ModifyParameters(_indicatorSettings.ParameterValues);
            }, DispatcherPriority.Middle, CancellationToken.None);
        }

        public void Dispose() {
            _indicatorSettings.ParameterValuesUpdated -= Synchronize;
        }
    }
}
