/*
 * Takes a historical-data promise and a cancellation token and returns a promise of the same
 * result type.
 */
using System.Threading;
using Common.Domain.Promises;

namespace Common.Infrastructure.Server.Repositories.TrendBars
{
    public interface IGetHistoricalDataQueueService<T>
        where T : PromiseResult
    {
        IGetHistoricalDataFromServerPromise<T> LoadInQueue(IGetHistoricalDataFromServerPromise<T> promise,
            CancellationToken cancellationToken);
    }
}
