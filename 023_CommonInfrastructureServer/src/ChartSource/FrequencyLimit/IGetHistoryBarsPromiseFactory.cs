/*
 * Creates history bar promises whose results also carry live data of type T.
 */
using Common.Domain.Promises;

namespace Common.Infrastructure.Server.ChartSource.FrequencyLimit;

public interface IGetHistoryBarsPromiseFactory<T>
{
    IPromise<ChartSourceWithLiveDataPromiseResult<T>> Create();
}
