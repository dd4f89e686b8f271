/*
 * Keeps a Light or Dark theme in step with the chart options across two threads: the options are
 * read on the main thread, while Theme is written and Changed is raised on the UI thread.
 * Construction schedules a subscription to option updates plus a first read. Each read then
 * dispatches the Theme assignment to the UI thread. Dispose cancels the shared token and
 * unsubscribes on the main thread.
 */
using System;
using System.Threading;
using Common.Domain.Promises;
using Common.Domain.TestInstrumentation;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Core.GuiSettings.Container.Attributes;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Settings;
using MvvmCross.Platform;
using Option = Mobile.ViewModels.Chart.ChartOption;
namespace Mobile.Droid.ViewModels.Chart.Colors {
    public class DroidApplicationThemeForUIThreadProvider : MemoryTrackingObject, IApplicationThemeForUIThreadProvider {
        /// <summary>
        /// This is resolved on its first Value access, which happens in the work dispatched to the
        /// main thread.
        /// </summary>
        private readonly Lazy<IChartSettingsPersistenceService> _chartSettingsPersistenceService;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private Theme _theme;
        private readonly CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// The one token shared by every dispatch made with it, so cancelling the source drops
        /// pending theme work.
        /// </summary>
        private readonly CancellationToken _cancellationToken;
        public DroidApplicationThemeForUIThreadProvider(
            Lazy<IChartSettingsPersistenceService> chartSettingsPersistenceService,
            IMainThreadDispatcher mainThreadDispatcher,
            ICancellationTokenSourceFactory cancellationTokenFactory, IUIThreadDispatcher uiThreadDispatcher) {
            _chartSettingsPersistenceService = chartSettingsPersistenceService;
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiThreadDispatcher = uiThreadDispatcher;
            _cancellationTokenSource = cancellationTokenFactory.Create();
            _cancellationToken = _cancellationTokenSource.Token;

            ThreadAssert.IsUI();
            // Construction must happen on the UI thread, but the subscription and the first
            // options read are posted to the main thread. Until that first update arrives, Theme
            // holds its field's default value.
            _mainThreadDispatcher.ExecuteAsync(InitializeInMainThread, DispatcherPriority.Middle, _cancellationToken);
        }

        private void InitializeInMainThread() {
            _chartSettingsPersistenceService.Value.OptionsUpdated += ScheduleUpdateTheme;
            PrepareToUpdateThemeInUiThread();
        }

        /// <summary>
        /// Called when options change. It does not read the options directly; it queues a read on
        /// the main thread.
        /// </summary>
        private void ScheduleUpdateTheme() => _mainThreadDispatcher.ExecuteAsync(PrepareToUpdateThemeInUiThread, DispatcherPriority.Middle, _cancellationToken);

        public Theme Theme {
            get { return _theme; }
            private set {
                ThreadAssert.IsUI();
                // Assigning the same theme again returns early, so Changed is raised only on a
                // real change.
                if (_theme == value) {
                    return;
                }
                _theme = value;
                Changed.Raise();
            }
        }

        public event Action Changed;

        private void PrepareToUpdateThemeInUiThread() {
            ThreadAssert.IsMain();
            // If the DarkThemeForFullScreenChart flag is set, the result is Dark; otherwise it is
            // Light. The value is captured here and assigned later on the UI thread.
            var isOptionEnabled = _chartSettingsPersistenceService.Value.Options.HasFlag(Option.DarkThemeForFullScreenChart);
            _uiThreadDispatcher.ExecuteAsync(() => Theme = isOptionEnabled ? Theme.Dark : Theme.Light, DispatcherPriority.Middle, _cancellationToken);
        }

        public void Dispose() {
            ThreadAssert.IsUI();
            // The unsubscribe is dispatched without the token, which is cancelled right after
            // this.
            _mainThreadDispatcher.ExecuteAsync(UnsubscribeInMainThread);
            // The source is cancelled and disposed only if cancellation was not already requested,
            // which protects a second Dispose call.
            if (!_cancellationTokenSource.IsCancellationRequested) {
                _cancellationTokenSource.CancelAndDispose();
            }
        }

        private void UnsubscribeInMainThread() {
            _chartSettingsPersistenceService.Value.OptionsUpdated -= ScheduleUpdateTheme;
        }
    }
}
