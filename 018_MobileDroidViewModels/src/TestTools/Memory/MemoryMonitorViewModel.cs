/*
 * Test-tool screen that samples memory figures once a second and keeps them as chart series and
 * counters. On each timer tick where memory measurement is enabled, it appends managed megabytes,
 * the tracked-object total, and per-tick allocation and collection counts to four lists capped at
 * MaxPoints. It then updates the counter properties and raises change notifications for all four
 * series. Commands reset the per-tick series, drop the oldest ten samples, collect garbage, toggle
 * recording and open the traffic report. IsVisible follows the settings service's IsEnabled.
 */
using System;
using System.Collections.Generic;
using Common.Domain.MemoryProfiling;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Framework.Extension.Threading.Timers;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Navigation.Items.Commands.TestTools;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.TestTools.Memory;
using Mobile.ViewModels.TestTools.MemoryTraffic;

namespace Mobile.Droid.ViewModels.TestTools.Memory
{
    public sealed class MemoryMonitorViewModel : ViewModel, IMemoryMonitorViewModel
    {
        /// <summary>
        /// Samples kept per series. At one tick per second, the charts hold the last 480 seconds,
        /// which is eight minutes.
        /// </summary>
        private const int MaxPoints = 480;

        private readonly IMemoryMonitorSettingsService _settingsService;
        private readonly INavigationService _navigationService;
        private readonly IUIThreadTimer _refreshTimer;
        private readonly IMobileThreadSafeField<long> _customValueField;
        private readonly IMobileThreadSafeField<long> _managedMegabytesField;
        private readonly IMobileThreadSafeField<int> _allocatedCountField;
        private readonly IMobileThreadSafeField<int> _collectedCountField;
        private readonly IMobileThreadSafeField<int> _memoryTrackingObjectsCountField;
        private readonly IMobileThreadSafeField<bool> _isVisibleField;
        private readonly IMobileThreadSafeField<bool> _isRecordingField;

        /// <summary>
        /// Totals seen on the previous tick, used to turn the service's running totals into
        /// per-tick counts.
        /// </summary>
        private int _previousAllocatedMemoryTrackingObjects;
        private int _previousCollectedMemoryTrackingObjects;

        /// <summary>
        /// All four series gain one point per tick and lose points together, so they always have
        /// the same length. ResetAllocatedAndCollected relies on this when it indexes two lists
        /// with one count.
        /// </summary>
        private readonly List<double> _memoryTrackingObjectsChartPoints = new List<double>();
        private readonly List<double> _managedMemoryUsedChartPoints = new List<double>();
        private readonly List<double> _memoryTrackingObjectsAllocatedPerPeriodChartPoints = new List<double>();
        private readonly List<double> _memoryTrackingObjectsCollectedPerPeriodChartPoints = new List<double>();

        public MemoryMonitorViewModel(
            IMemoryMonitorSettingsService settingsService,
            INavigationService navigationService,
            IUIThreadTimerFactory uiThreadTimerFactory,
            IMobileRelayCommandFactory relayCommandFactory,
            IFactory<ICollectGarbageCommand> collectGarbageCommandFactory)
        {
            _settingsService = settingsService;
            _navigationService = navigationService;

            // Settings changes only affect IsVisible. The timer keeps ticking regardless and is
            // gated only by MemoryMeasurementConfigurationProvider.
            _settingsService.Changed += UpdateState;

            // Created already started, ticking on the UI thread every second at normal priority.
            _refreshTimer = uiThreadTimerFactory.CreateUIThreadTimer(
                OnRefreshTimerTick,
                TimeSpan.FromSeconds(1),
                started: true,
                priority: TimerPriority.Normal);

            ResetTrafficStatisticsCommand =
                relayCommandFactory.Create(ResetAllocatedAndCollected);

            Remove10TicksFromMemoryTrackingObjectsDataCommand =
                relayCommandFactory.Create(Remove10TicksFromMemoryTrackingObjectsData);

            CollectGarbageCommand =
                collectGarbageCommandFactory.Create();

            OpenReportCommand =
                relayCommandFactory.Create(OpenReport);

            ToggleRecordingCommand =
                relayCommandFactory.Create(ToggleRecording);

            _customValueField = MobileThreadSafeFields.CreateMutable<long>(this);
            _managedMegabytesField = MobileThreadSafeFields.CreateMutable<long>(this);
            _allocatedCountField = MobileThreadSafeFields.CreateMutable<int>(this);
            _collectedCountField = MobileThreadSafeFields.CreateMutable<int>(this);
            _memoryTrackingObjectsCountField = MobileThreadSafeFields.CreateMutable<int>(this);
            _isVisibleField = MobileThreadSafeFields.CreateMutable<bool>(this);
            _isRecordingField = MobileThreadSafeFields.CreateMutable<bool>(this);

            // CustomValue starts at -1 and is not written anywhere else in this class.
            CustomValue = -1;
            // Sets IsVisible from the current setting, since Changed only reports later changes.
            UpdateState();
        }

        private void ToggleRecording()
        {
            MemoryTrafficService.ToggleRecording();
            // Reads the state back from the service instead of flipping a local flag, so
            // IsRecording matches whatever the toggle produced.
            IsRecording = MemoryTrafficService.IsRecording;
        }

        private void OpenReport()
        {
            // Recording is stopped before the report is pushed, and IsRecording is refreshed to
            // match.
            MemoryTrafficService.StopRecording();
            IsRecording = MemoryTrafficService.IsRecording;
            _navigationService.Push(typeof(MemoryTrafficReportTestToolViewModel), null);
        }

        private void ResetAllocatedAndCollected()
        {
            // Zeroes the per-tick allocation and collection points in place, keeping the series
            // length, then calls MemoryTrafficService.Reset. The previous-tick totals are left
            // unchanged.
            for (var i = 0; i < _memoryTrackingObjectsAllocatedPerPeriodChartPoints.Count; i++)
            {
                _memoryTrackingObjectsAllocatedPerPeriodChartPoints[i] = 0;
                _memoryTrackingObjectsCollectedPerPeriodChartPoints[i] = 0;
            }
            MemoryTrafficService.Reset();
        }

        private void Remove10TicksFromMemoryTrackingObjectsData()
        {
            // With fewer than ten samples, nothing is removed and no notification is raised.
            if (_memoryTrackingObjectsChartPoints.Count < 10)
            {
                return;
            }

            // Drops the ten oldest samples from every series; for example, 480 points become 470,
            // and later ticks refill toward MaxPoints.
            _memoryTrackingObjectsChartPoints.RemoveRange(0, 10);
            _memoryTrackingObjectsAllocatedPerPeriodChartPoints.RemoveRange(0, 10);
            _memoryTrackingObjectsCollectedPerPeriodChartPoints.RemoveRange(0, 10);
            _managedMemoryUsedChartPoints.RemoveRange(0, 10);
            RaiseChartDataChanged();
        }

        public long CustomValue
        {
            get => _customValueField.Get();
            set => _customValueField.Set(value);
        }

        public long ManagedMegabytes
        {
            get => _managedMegabytesField.Get();
            private set => _managedMegabytesField.Set(value);
        }

        public int AllocatedCount
        {
            get => _allocatedCountField.Get();
            private set => _allocatedCountField.Set(value);
        }

        public int CollectedCount
        {
            get => _collectedCountField.Get();
            private set => _collectedCountField.Set(value);
        }

        public int MemoryTrackingObjectsCount
        {
            get => _memoryTrackingObjectsCountField.Get();
            private set => _memoryTrackingObjectsCountField.Set(value);
        }

        public bool IsVisible
        {
            get => _isVisibleField.Get();
            private set => _isVisibleField.Set(value);
        }

        public bool IsRecording
        {
            get => _isRecordingField.Get();
            private set => _isRecordingField.Set(value);
        }

        public IMobileCommand ResetTrafficStatisticsCommand { get; }
        public IMobileCommand CollectGarbageCommand { get; }
        public IMobileCommand Remove10TicksFromMemoryTrackingObjectsDataCommand { get; }
        public IMobileCommand OpenReportCommand { get; }
        public IMobileCommand ToggleRecordingCommand { get; }

        private void OnRefreshTimerTick()
        {
            // When measurement is disabled, the tick changes nothing: no point is added and the
            // counters keep their last values.
            if (!MemoryMeasurementConfigurationProvider.Instance.IsEnabled)
            {
                return;
            }
            var managedMegabytes = MemoryMonitorService.GetManagedUsedMemoryInMegabytes();
            AddPointToList(managedMegabytes, _managedMemoryUsedChartPoints);
            AddPointToList(MemoryMonitorService.TrackingObjectsTotal, _memoryTrackingObjectsChartPoints);

            // The per-tick count is the running total minus the last tick's total; for example,
            // 130 now after 100 before plots 30. The stored total is updated right after.
            var allocatedDelta = MemoryTrafficService.TrackingObjectAllocationsCount - _previousAllocatedMemoryTrackingObjects;
            _previousAllocatedMemoryTrackingObjects = MemoryTrafficService.TrackingObjectAllocationsCount;
            var collectedDelta = MemoryTrafficService.TrackingObjectCollectionsCount - _previousCollectedMemoryTrackingObjects;
            _previousCollectedMemoryTrackingObjects = MemoryTrafficService.TrackingObjectCollectionsCount;

            // A negative delta, as when a running total falls below the stored one, is plotted as
            // 0.
            AddPointToList(Math.Max(allocatedDelta,0), _memoryTrackingObjectsAllocatedPerPeriodChartPoints);
            AddPointToList(Math.Max(collectedDelta,0), _memoryTrackingObjectsCollectedPerPeriodChartPoints);
            
            // Counters are set after the series are extended, and the series notifications are
            // raised last.
            CollectedCount = MemoryTrafficService.TrackingObjectCollectionsCount;
            AllocatedCount = MemoryTrafficService.TrackingObjectAllocationsCount;
            MemoryTrackingObjectsCount = MemoryMonitorService.TrackingObjectsTotal;
            ManagedMegabytes = managedMegabytes;

            RaiseChartDataChanged();
        }

        private void RaiseChartDataChanged()
        {
            RaisePropertyChanged(nameof(MemoryTrackingObjectsChartPoints));
            RaisePropertyChanged(nameof(ManagedMemoryUsedChartPoints));
            RaisePropertyChanged(nameof(MemoryTrackingObjectsAllocatedPerPeriodChartPoints));
            RaisePropertyChanged(nameof(MemoryTrackingObjectsCollectedPerPeriodChartPoints));
        }

        /// <summary>
        /// Appends one value and, once the list exceeds MaxPoints, removes the oldest, so the 481st
        /// point pushes out the first.
        /// </summary>
        private static void AddPointToList(double value, List<double> list)
        {
            list.Add(value);

            if (list.Count > MaxPoints)
            {
                list.RemoveAt(0);
            }
        }

        private void UpdateState()
        {
            IsVisible = _settingsService.IsEnabled;
        }

        /// <summary>
        /// These expose the live lists, not copies. The view re-reads them on each change
        /// notification raised by RaiseChartDataChanged.
        /// </summary>
        public IReadOnlyList<double> MemoryTrackingObjectsChartPoints => _memoryTrackingObjectsChartPoints;
        public IReadOnlyList<double> ManagedMemoryUsedChartPoints => _managedMemoryUsedChartPoints;
        public IReadOnlyList<double> MemoryTrackingObjectsAllocatedPerPeriodChartPoints => _memoryTrackingObjectsAllocatedPerPeriodChartPoints;
        public IReadOnlyList<double> MemoryTrackingObjectsCollectedPerPeriodChartPoints => _memoryTrackingObjectsCollectedPerPeriodChartPoints;

        public void Dispose()
        {
            // Unsubscribes from the settings service first, then disposes the commands, the timer
            // so that ticks stop, and each field.
            _settingsService.Changed -= UpdateState;

            ResetTrafficStatisticsCommand.Dispose();
            Remove10TicksFromMemoryTrackingObjectsDataCommand.Dispose();
            CollectGarbageCommand.Dispose();
            OpenReportCommand.Dispose();
            ToggleRecordingCommand.Dispose();
            _refreshTimer.Dispose();
            _allocatedCountField.Dispose();
            _collectedCountField.Dispose();
            _memoryTrackingObjectsCountField.Dispose();
            _isVisibleField.Dispose();
            _isRecordingField.Dispose();
            _managedMegabytesField.Dispose();
            _customValueField.Dispose();
        }
    }
}
