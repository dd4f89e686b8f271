/*
 * Holds the chart frame period shared by charts and keeps it in step with two sources: the
 * persisted period and tutorial availability. While a tutorial is available, the period is forced
 * to one-minute frames and persisted changes are ignored; otherwise it follows the persistence
 * service. Each change is announced twice, once queued on the UI thread and once on the main
 * thread, both at low priority and with no cancellation. Explicit sets are also written back to
 * persistence on the main thread before the main-thread event fires.
 */
using System;
using Common.Domain.ChartFrames;
using Common.Domain.TrendBars;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Tutorial;

namespace Mobile.ViewModels.Chart
{
    [Export(InstanceKind.Single, "Chart", typeof(IChartFramePeriodContext))]
    public sealed class ChartFramePeriodContext : IChartFramePeriodContext
    {
        private readonly IChartFramePeriodPersistenceService _chartFramePeriodPersistenceService;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly ITutorialAvailabilityValueSource _tutorialAvailabilityValueSource;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        /// <summary>
        /// Cached value returned by the getter; while the tutorial is active it can differ from the
        /// persisted period.
        /// </summary>
        private ChartFramePeriod _chartFramePeriod;

        public ChartFramePeriodContext(
            IMainThreadDispatcher mainThreadDispatcher,
            IUIThreadDispatcher uiThreadDispatcher,
            ITutorialAvailabilityValueSource tutorialAvailabilityValueSource,
            IChartFramePeriodPersistenceService chartFramePeriodPersistenceService)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiThreadDispatcher = uiThreadDispatcher;
            _tutorialAvailabilityValueSource = tutorialAvailabilityValueSource;
            _chartFramePeriodPersistenceService = chartFramePeriodPersistenceService;

            _chartFramePeriod = GetChartFramePeriodDependingOnTutorialState();

            _tutorialAvailabilityValueSource.Invalidated += OnTutorialAvailabilityValueSourceInvalidated;
            _chartFramePeriodPersistenceService.PeriodChanged += OnPersistenceServicePeriodChanged;
        }

        public event Action? UpdatedInMainThread;
        public event Action? UpdatedInUIThread;

        public ChartFramePeriod ChartFramePeriod
        {
            get => _chartFramePeriod;
            set
            {
                // Equal values return early, so no events are queued and nothing is persisted.
                if (_chartFramePeriod == value)
                {
                    return;
                }

                _chartFramePeriod = value;

                // The field changes at once, but listeners hear about it later through queued
                // work, and this code sets no order between the UI-thread and main-thread actions.
                _uiThreadDispatcher.ExecuteAsync(() =>
                {
                    UpdatedInUIThread.Raise();
                }, DispatcherPriority.Low, PublicCancellationToken.None);

                _mainThreadDispatcher.ExecuteAsync(() =>
                {
                    // The queued action stores the captured value, not the field, so a later set
                    // does not change what this action writes.
                    _chartFramePeriodPersistenceService.Period = value;

                    UpdatedInMainThread.Raise();
                }, DispatcherPriority.Low, PublicCancellationToken.None);
            }
        }

        private ChartFramePeriod GetChartFramePeriodDependingOnTutorialState()
        {
            // With the tutorial off, this returns the persisted period; with it on, it returns
            // FromTimeFrame(TimeFrame.Minute) whatever is persisted.
            if (!_tutorialAvailabilityValueSource.Value)
            {
                return _chartFramePeriodPersistenceService.Period;
            }

            const TimeFrame timeFrameForTutorial = TimeFrame.Minute;

            return ChartFramePeriod.FromTimeFrame(timeFrameForTutorial);
        }

        private void OnTutorialAvailabilityValueSourceInvalidated()
        {
            // Recomputed on any invalidation, in either direction, with no equality check, so both
            // events fire even if the period is unchanged; turning the tutorial off restores the
            // persisted period.
            _chartFramePeriod = GetChartFramePeriodDependingOnTutorialState();

            _uiThreadDispatcher.ExecuteAsync(() =>
            {
                UpdatedInUIThread.Raise();
            }, DispatcherPriority.Low, PublicCancellationToken.None);

            _mainThreadDispatcher.ExecuteAsync(() =>
            {
                UpdatedInMainThread.Raise();
            }, DispatcherPriority.Low, PublicCancellationToken.None);
        }

        private void OnPersistenceServicePeriodChanged()
        {
            // While the tutorial forces minute frames, persisted changes leave the cached period
            // alone and raise no events.
            if (_tutorialAvailabilityValueSource.Value)
            {
                return;
            }

            _chartFramePeriod = GetChartFramePeriodDependingOnTutorialState();

            _uiThreadDispatcher.ExecuteAsync(() =>
            {
                UpdatedInUIThread.Raise();
            }, DispatcherPriority.Low, PublicCancellationToken.None);

            _mainThreadDispatcher.ExecuteAsync(() =>
            {
                UpdatedInMainThread.Raise();
            }, DispatcherPriority.Low, PublicCancellationToken.None);
        }

        public void Dispose()
        {
            // This only unsubscribes; actions already queued with PublicCancellationToken.None can
            // still raise the events afterwards.
            _tutorialAvailabilityValueSource.Invalidated -= OnTutorialAvailabilityValueSourceInvalidated;
            _chartFramePeriodPersistenceService.PeriodChanged -= OnPersistenceServicePeriodChanged;
        }
    }
}
