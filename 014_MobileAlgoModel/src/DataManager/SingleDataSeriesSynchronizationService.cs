/*
 * Keeps one UI-thread data series in step with one main-thread series of the same struct element
 * type. On construction it subscribes to the main series and queues a full copy. After that, a
 * single-value change is queued as an indexed write and a whole-series change as another full
 * copy. All of this runs on the UI dispatcher at high priority, under a token owned by this
 * instance.
 */
using System;
using Common.Domain.DataSeries;
using Common.Domain.TestInstrumentation;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.AlgoModel.DataManager
{
    public class SingleDataSeriesSynchronizationService<T> : MemoryTrackingObject, ISingleDataSeriesSynchronizationService where T : struct
    {
        private readonly WritableDataSeries<T> _mainThreadDataSeries;
        private readonly WritableDataSeries<T> _uiThreadDataSeries;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly IPrivateCancellationToken _cancellationToken;

        public SingleDataSeriesSynchronizationService(SingleDataSeriesSynchronizationServiceParameters<T> parameters, IUIThreadDispatcher uiThreadDispatcher, IPrivateCancellationTokenFactory cancellationTokenFactory)
        {
            ThreadAssert.IsMain();
            
            _cancellationToken = cancellationTokenFactory.Create();
            _mainThreadDataSeries = parameters.MainThreadDataSeries;
            _uiThreadDataSeries = parameters.UIThreadDataSeries;
            _uiThreadDispatcher = uiThreadDispatcher;
            
            _mainThreadDataSeries.ValueChanged += MainThreadDataSeriesOnValueChanged;
            _mainThreadDataSeries.AllValuesChanged += MainThreadDataSeriesOnAllValuesChanged;
            
            ScheduleCopyAllData();
        }

        private void ScheduleCopyAllData()
        {
            // The data is read on the main thread at this point. The UI thread only writes what
            // was captured and never reads the main-thread series.
            var mainThreadData = _mainThreadDataSeries.GetData();
            ScheduleToUIThread(() => CopyDataToUIThreadDataSeries(mainThreadData));
        }

        private void MainThreadDataSeriesOnAllValuesChanged(WritableDataSeries<T> writableDataSeries)
        {
            ScheduleCopyAllData();
        }
        
        private void ScheduleToUIThread(Action action)
        {
            _uiThreadDispatcher.ExecuteAsync(action, DispatcherPriority.High, _cancellationToken.PublicToken);
        }
        
        private void MainThreadDataSeriesOnValueChanged(WritableDataSeries<T> dataSeries, int index)
        {
            // The value is read when the event fires. A change at index 5 to 1.2 later writes 1.2
            // at index 5, even if the main series changes again before the action runs.
            var value = dataSeries[index];
            ScheduleToUIThread(() => CopyValueToUIThreadDataSeries(index, value));
        }
        
        private void CopyValueToUIThreadDataSeries(int index, T value)
        {
            _uiThreadDataSeries[index] = value;
        }
        
        private void CopyDataToUIThreadDataSeries(T[] mainThreadData)
        {
            // The captured array is written into the UI series starting at index 0.
            _uiThreadDataSeries.ReplaceData(0, mainThreadData);
        }

        public void Dispose()
        {
            ThreadAssert.IsMain();
            
            // The token is cancelled before the handlers are detached, so copies already queued
            // with it are cancelled too. The main-thread assertion matches the constructor, which
            // attached those handlers.
            _cancellationToken.Cancel();
            
            _mainThreadDataSeries.ValueChanged -= MainThreadDataSeriesOnValueChanged;
            _mainThreadDataSeries.AllValuesChanged -= MainThreadDataSeriesOnAllValuesChanged;
        }
    }
}
