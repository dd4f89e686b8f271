/*
 * Builds per-series synchronization services for any struct element type. It hands each service
 * the UI dispatcher and cancellation-token factory that it holds, so callers supply only the
 * main-thread and UI-thread series.
 */
using Common.Domain.DataSeries;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;

namespace Mobile.AlgoModel.DataManager
{
    /// <summary>
    /// One shared instance; each Create call builds a new service that subscribes at once and
    /// schedules its initial copy.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ISingleDataSeriesSynchronizationServiceFactory))]
    public class SingleDataSeriesSynchronizationServiceFactory : ISingleDataSeriesSynchronizationServiceFactory
    {
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly IPrivateCancellationTokenFactory _cancellationTokenFactory;

        public SingleDataSeriesSynchronizationServiceFactory(IUIThreadDispatcher uiThreadDispatcher, IPrivateCancellationTokenFactory cancellationTokenFactory)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
            _cancellationTokenFactory = cancellationTokenFactory;
        }
        
        public ISingleDataSeriesSynchronizationService Create<T>(WritableDataSeries<T> mainThreadDataSeries, WritableDataSeries<T> uiThreadDataSeries) where T: struct
        {
            // The two series are bundled into a parameters object. The new service creates its own
            // private token from the shared token factory, so cancelling one service does not
            // cancel another.
            return new SingleDataSeriesSynchronizationService<T>(new SingleDataSeriesSynchronizationServiceParameters<T>(mainThreadDataSeries, uiThreadDataSeries), _uiThreadDispatcher, _cancellationTokenFactory);
        }
    }
}
