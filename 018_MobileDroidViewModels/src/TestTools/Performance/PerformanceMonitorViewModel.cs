/*
 * Shows or hides a set of performance monitors according to a settings service. On every settings
 * change, UpdateState disposes the current children. When monitoring is enabled, it then creates
 * fresh dispatcher monitors for the main-thread and UI-thread dispatchers plus a sampling view
 * model. IsVisible mirrors the enabled flag, and each child property raises a change notification
 * as it is replaced or cleared. Dispose detaches from the settings service before disposing the
 * children.
 */
using Core.Container;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.ViewModels.TestTools.Performance.Sampling;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.TestTools.PerformanceMonitor;
using Mobile.ViewModels.Threading;

namespace Mobile.Droid.ViewModels.TestTools.Performance
{
    public class PerformanceMonitorViewModel : ViewModel, IPerformanceMonitorViewModel
    {
        private readonly IFactory<string, IMobileThreadDispatcher, IDispatcherMonitorViewModel> _dispatcherMonitorViewModelFactory;
        private readonly IMobileMainThreadDispatcher _mainThreadDispatcher;
        private readonly IFactory<ISamplingViewModel> _samplingViewModelFactory;
        private readonly IPerformanceMonitorSettingsService _settingsService;
        private readonly IMobileUIThreadDispatcher _uiThreadDispatcher;
        private bool _isVisible;
        private IDispatcherMonitorViewModel _mainThreadMonitorViewModel;
        private ISamplingViewModel _samplingViewModel;
        private IDispatcherMonitorViewModel _uiThreadMonitorViewModel;

        public PerformanceMonitorViewModel(IPerformanceMonitorSettingsService settingsService,
            IMobileMainThreadDispatcher mainThreadDispatcher, IMobileUIThreadDispatcher uiThreadDispatcher,
            IFactory<string, IMobileThreadDispatcher, IDispatcherMonitorViewModel>
                dispatcherMonitorViewModelFactory, IFactory<ISamplingViewModel> samplingViewModelFactory)
        {
            _settingsService = settingsService;
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiThreadDispatcher = uiThreadDispatcher;
            _dispatcherMonitorViewModelFactory = dispatcherMonitorViewModelFactory;
            _samplingViewModelFactory = samplingViewModelFactory;

            // UpdateState is also called once here, so the properties reflect the settings at
            // construction instead of waiting for the first Changed event.
            _settingsService.Changed += UpdateState;
            UpdateState();
        }

        public bool IsVisible
        {
            get => _isVisible;
            private set => SetProperty(ref _isVisible, value, nameof(IsVisible));
        }

        public IDispatcherMonitorViewModel MainThreadMonitorViewModel
        {
            get => _mainThreadMonitorViewModel;
            private set => SetProperty(ref _mainThreadMonitorViewModel, value, nameof(MainThreadMonitorViewModel));
        }

        public IDispatcherMonitorViewModel UIThreadMonitorViewModel
        {
            get => _uiThreadMonitorViewModel;
            private set => SetProperty(ref _uiThreadMonitorViewModel, value, nameof(UIThreadMonitorViewModel));
        }

        public ISamplingViewModel SamplingViewModel
        {
            get => _samplingViewModel;
            private set => SetProperty(ref _samplingViewModel, value, nameof(SamplingViewModel));
        }

        private void UpdateState()
        {
            // Disposing first matters because a repeated Changed event, or toggling the setting,
            // rebuilds the children. Without this step the previous children and their timers
            // would be left undisposed.
            DisposeInnerViewModels();
            if (_settingsService.IsEnabled)
            {
                // These titles are fixed strings stored as the Title of each dispatcher monitor.
                MainThreadMonitorViewModel = _dispatcherMonitorViewModelFactory.Create("Main Thread Dispatcher",
                    _mainThreadDispatcher);
                UIThreadMonitorViewModel =
                    _dispatcherMonitorViewModelFactory.Create("UI Thread Dispatcher", _uiThreadDispatcher);
                SamplingViewModel = _samplingViewModelFactory.Create();
            }

            // Set last, so the child properties are already filled or cleared when visibility
            // changes.
            IsVisible = _settingsService.IsEnabled;
        }

        private void DisposeInnerViewModels()
        {
            // Each child is disposed and then set to null through its property. Bindings are
            // notified, and a later call finds null and skips disposal.
            MainThreadMonitorViewModel?.Dispose();
            MainThreadMonitorViewModel = null;
            UIThreadMonitorViewModel?.Dispose();
            UIThreadMonitorViewModel = null;
            SamplingViewModel?.Dispose();
            SamplingViewModel = null;
        }

        public void Dispose()
        {
            // Unsubscribing comes before disposal, so a late Changed event cannot recreate
            // children after disposal.
            _settingsService.Changed -= UpdateState;
            DisposeInnerViewModels();
        }
    }
}
