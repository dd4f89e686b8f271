/*
 * Registers one shared queue for historical trend-bar requests, handing its base class a limit of
 * 20 requests in progress and the promise wrapper factory.
 */
using Common.Domain.TrendBars;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Repositories.TrendBars
{
    [Export(InstanceKind.Single, typeof(IGetHistoricalDataQueueService<HistoricalTrendBarsPromiseResult>))]
    public class GetHistoricalTrendBarsQueueService : GetHistoricalDataQueueService<HistoricalTrendBarsPromiseResult>
    {
        private const int MaxRequestCountInProgress = 20;

        public GetHistoricalTrendBarsQueueService(IGetHistoricalDataPromiseWrapperFactory promiseWrapperFactory)
            : base(MaxRequestCountInProgress, promiseWrapperFactory)
        {
        }
    }
}
