/*
 * Pairs a main-thread series with the UI-thread series it is copied into. Both are set once, and
 * the element type is limited to structs like the service that uses them.
 */
using Common.Domain.DataSeries;

namespace Mobile.AlgoModel.DataManager
{
    public class SingleDataSeriesSynchronizationServiceParameters<T> where T : struct

    {
        public SingleDataSeriesSynchronizationServiceParameters(WritableDataSeries<T> mainThreadDataSeries, WritableDataSeries<T> uiThreadDataSeries)
        {
            MainThreadDataSeries = mainThreadDataSeries;
            UIThreadDataSeries = uiThreadDataSeries;
        }

        public WritableDataSeries<T> MainThreadDataSeries { get; }
        public WritableDataSeries<T> UIThreadDataSeries { get;  }
    }
}
