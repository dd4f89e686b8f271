/*
 * Keeps the UI-thread chart line styles in step with an indicator's settings. It applies the whole
 * current style list once at construction and again on every StyleUpdated, until Dispose detaches
 * the handler.
 */
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.AlgoModel.Indicators.Settings;

namespace Mobile.AlgoModel.Indicators {
    public class SynchronizeIndicatorLineStylesUIThreadService : ISynchronizeIndicatorLineStylesUIThreadService {
        private readonly IUIThreadIndicatorSettings _indicatorSettings;
        private readonly IUIThreadLineStyles _uiThreadLineStyles;

        public SynchronizeIndicatorLineStylesUIThreadService(IUIThreadIndicatorSettings indicatorSettings, IUIThreadLineStyles uiThreadLineStyles) {
            _indicatorSettings = indicatorSettings;
            _uiThreadLineStyles = uiThreadLineStyles;
            // The handler is attached before the first Synchronize, so no StyleUpdated raised on
            // the same thread after construction is missed.
            _indicatorSettings.StyleUpdated += Synchronize;
            Synchronize();
        }

        private void Synchronize() {
            // The full list is pushed each time; lines without a matching style keep their look.
            _uiThreadLineStyles.Update(_indicatorSettings.LineStyles);
        }

        public void Dispose() {
            _indicatorSettings.StyleUpdated -= Synchronize;
        }
    }
}
