/*
 * Registers one shared queue service for historical range bar requests. It passes the base queue
 * the value 3 as its maximum number of requests in progress, along with the promise wrapper
 * factory it receives.
 */
using Common.Domain.TrendBars;
using Common.Infrastructure.Server.Repositories.TrendBars;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.ChartSource.RangeBars
{
    [Export(InstanceKind.Single, typeof(IGetHistoricalDataQueueService<ChartSourceWithLiveDataPromiseResult<TrendBar>>))]
    public class GetHistoricalRangeBarsQueueService : GetHistoricalDataQueueService<ChartSourceWithLiveDataPromiseResult<TrendBar>>
    {
        /// <summary>
        /// Passed to the base constructor as its first argument, so it is the only place to change
        /// this service's in-progress limit.
        /// </summary>
        private const int MaxRequestCountInProgress = 3;

        public GetHistoricalRangeBarsQueueService(IGetHistoricalDataPromiseWrapperFactory promiseWrapperFactory) 
            : base(MaxRequestCountInProgress, promiseWrapperFactory)
        {
        }
    }
}
