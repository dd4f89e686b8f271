/*
 * Loads ticks for a LoadTickDataTask and reports them through Loaded with the provider, the ticks
 * and a DateTime.
 */
using System;

namespace Common.Domain.Chart
{
    public interface IHistoricalTicksProvider
    {
        event Action<IHistoricalTicksProvider, ITickData[], DateTime> Loaded;

        void StopLoading();

        void GetTickData(LoadTickDataTask task);
    }
}
