/*
 * Mirrors a data manager that lives on the main thread into its UI-thread counterpart. The
 * constructor must run on the main thread. It subscribes to six change events of the main-thread
 * manager and builds one per-series synchronization service for each of ten data series. Each
 * event handler queues the matching update on the UI dispatcher at high priority, while the child
 * services copy the series values themselves. Dispose must also run on the main thread and undoes
 * both parts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.DataSeries;
using Common.Domain.TrendBars;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.AlgoModel.DataManager
{
    [Export(InstanceKind.PerDependency, typeof(IMainThreadDataManagerSynchronizationService))]
    public class MainThreadDataManagerSynchronizationService : IMainThreadDataManagerSynchronizationService
    {
        private readonly ISingleDataSeriesSynchronizationService[] _dataSeriesSynchronizationServices;
        private readonly IMainThreadDataManager _mainThreadDataManager;
        private readonly ISingleDataSeriesSynchronizationServiceFactory _singleDataSeriesSynchronizationServiceFactory;
        private readonly IUIThreadDataManager _uiThreadDataManager;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public MainThreadDataManagerSynchronizationService(IMainThreadDataManager mainThreadDataManager,
            IUIThreadDataManager uiThreadDataManager,
            ISingleDataSeriesSynchronizationServiceFactory singleDataSeriesSynchronizationServiceFactory,
            IUIThreadDispatcher uiThreadDispatcher)
        {
            ThreadAssert.IsMain();

            _mainThreadDataManager = mainThreadDataManager;
            _uiThreadDataManager = uiThreadDataManager;
            _singleDataSeriesSynchronizationServiceFactory = singleDataSeriesSynchronizationServiceFactory;
            _uiThreadDispatcher = uiThreadDispatcher;

            // The handlers only queue work. The UI manager's Raise methods and setters assert the
            // UI thread, so calling them straight from these main-thread handlers would fail that
            // assertion.
            _mainThreadDataManager.DataChanged += MainThreadDataManagerOnDataChanged;
            _mainThreadDataManager.AllDataSeriesChanged += MainThreadDataManagerOnAllDataSeriesChanged;
            _mainThreadDataManager.RecordCountChanged += MainThreadDataManagerOnRecordCountChanged;
            _mainThreadDataManager.BeforeHistoricalDataChanged += MainThreadDataManagerOnBeforeHistoricalDataChanged;
            _mainThreadDataManager.IsHistoryLoadedChanged += MainThreadDataManagerOnIsHistoryLoadedChanged;
            _mainThreadDataManager.ChartFramePeriodChanged += MainThreadDataManagerOnChartFramePeriodChanged;
            
            // The iterator is lazy, and ToArray runs it once, creating all ten services now. Each
            // service subscribes to its main-thread series and queues an initial full copy.
            // Keeping the array lets Dispose reach every one of them.
            _dataSeriesSynchronizationServices = CreateDataSeriesSynchronizationServices().ToArray();
        }

        private void MainThreadDataManagerOnChartFramePeriodChanged()
        {
            // The period is read here on the main thread when the event fires. The UI thread later
            // assigns this captured value, not whatever the main manager holds when the queued
            // action runs.
            var chartFramePeriod = _mainThreadDataManager.ChartFramePeriod;
            ScheduleToUIThread(() => _uiThreadDataManager.ChartFramePeriod = chartFramePeriod);
        }

        private void MainThreadDataManagerOnIsHistoryLoadedChanged()
        {
            // Uses the same capture-then-queue pattern, so the UI side receives the flag as it was
            // when the event fired.
            var isHistoryLoaded = _mainThreadDataManager.IsHistoryLoaded;
            ScheduleToUIThread(() => _uiThreadDataManager.IsHistoryLoaded = isHistoryLoaded);
        }

        private void MainThreadDataManagerOnBeforeHistoricalDataChanged()
        {
            // Events that carry no value are simply raised again by the UI manager to its own
            // subscribers on the UI thread.
            ScheduleToUIThread(() => _uiThreadDataManager.RaiseBeforeHistoricalDataChanged());
        }

        private void MainThreadDataManagerOnRecordCountChanged()
        {
            ScheduleToUIThread(() => _uiThreadDataManager.RaiseRecordCountChanged());
        }

        private void MainThreadDataManagerOnAllDataSeriesChanged()
        {
            ScheduleToUIThread(() => _uiThreadDataManager.RaiseAllDataSeriesChanged());
        }

        private void MainThreadDataManagerOnDataChanged()
        {
            ScheduleToUIThread(() => _uiThreadDataManager.RaiseDataChanged());
        }

        private void ScheduleToUIThread(Action action)
        {
            // Uses the token that is never cancelled, so notifications queued before Dispose are
            // not withdrawn. Only the per-series services cancel their pending work.
            _uiThreadDispatcher.ExecuteAsync(action, DispatcherPriority.High, PublicCancellationToken.None);
        }

        /// <summary>
        /// The order here fixes the order in which the services subscribe and queue their initial
        /// copies. Each main-thread series is paired with the UI series of the same role and
        /// element type.
        /// </summary>
        private IEnumerable<ISingleDataSeriesSynchronizationService> CreateDataSeriesSynchronizationServices()
        {
            //Core Date & Double data series
            yield return _singleDataSeriesSynchronizationServiceFactory.Create(_mainThreadDataManager.OpenTime, _uiThreadDataManager.OpenTime);
            yield return _singleDataSeriesSynchronizationServiceFactory.Create(_mainThreadDataManager.Open, _uiThreadDataManager.Open);
            yield return _singleDataSeriesSynchronizationServiceFactory.Create(_mainThreadDataManager.High, _uiThreadDataManager.High);
            yield return _singleDataSeriesSynchronizationServiceFactory.Create(_mainThreadDataManager.Low, _uiThreadDataManager.Low);
            yield return _singleDataSeriesSynchronizationServiceFactory.Create(_mainThreadDataManager.Close, _uiThreadDataManager.Close);
            yield return _singleDataSeriesSynchronizationServiceFactory.Create(_mainThreadDataManager.TickVolume, _uiThreadDataManager.TickVolume);

            yield return _singleDataSeriesSynchronizationServiceFactory.Create(_mainThreadDataManager.Bid, _uiThreadDataManager.Bid);
            yield return _singleDataSeriesSynchronizationServiceFactory.Create(_mainThreadDataManager.Ask, _uiThreadDataManager.Ask);

            //Boolean data series
            yield return _singleDataSeriesSynchronizationServiceFactory.Create(_mainThreadDataManager.IsRealBid, _uiThreadDataManager.IsRealBid);
            yield return _singleDataSeriesSynchronizationServiceFactory.Create(_mainThreadDataManager.IsRealAsk, _uiThreadDataManager.IsRealAsk); 
        }

        public void Dispose()
        {
            // This must run on the main thread, like the constructor, because the main-thread
            // manager's handlers were attached there.
            ThreadAssert.IsMain();

            _mainThreadDataManager.DataChanged -= MainThreadDataManagerOnDataChanged;
            _mainThreadDataManager.AllDataSeriesChanged -= MainThreadDataManagerOnAllDataSeriesChanged;
            _mainThreadDataManager.RecordCountChanged -= MainThreadDataManagerOnRecordCountChanged;
            _mainThreadDataManager.BeforeHistoricalDataChanged -= MainThreadDataManagerOnBeforeHistoricalDataChanged;
            _mainThreadDataManager.IsHistoryLoadedChanged -= MainThreadDataManagerOnIsHistoryLoadedChanged;
            _mainThreadDataManager.ChartFramePeriodChanged -= MainThreadDataManagerOnChartFramePeriodChanged;
            
            // Disposing the children cancels their queued copies and detaches them from their
            // main-thread series.
            _dataSeriesSynchronizationServices.DisposeAll();
        }
    }
}
