/*
 * Wraps a historical-data server promise and a cancellation token into a startable wrapper.
 */
using System.Threading;
using Common.Domain.Promises;

namespace Common.Infrastructure.Server.Repositories.TrendBars
{
    public interface IGetHistoricalDataPromiseWrapperFactory
    {
        IGetHistoricalDataPromiseWrapper Create(IGetHistoricalDataFromServerPromise<PromiseResult> promise,
            CancellationToken cancellationToken);
    }
}
