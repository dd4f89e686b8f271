/*
 * Single-instance statistics sender that adds nothing to its base. It only routes requests through
 * the statistics report URI provider.
 */
using Common.Connection.Http;
using Common.Container.Helpers.Attributes;
using Core.Container.Attributes;
using Core.Container.Lifetime;
using Core.Framework.Extension.Tasks;

namespace Common.Infrastructure.Connection.QualityStatistics
{
    [Export(InstanceKind.Single, typeof(IStatisticsReportService))]
    public class StatisticsReportService : StatisticsReportServiceBase, IStatisticsReportService
    {
        public StatisticsReportService(IHttpGetRequestService httpGetRequestService, ITaskSchedulersProvider taskSchedulersProvider, IStatisticReportUriProvider uriProvider) 
            : base(httpGetRequestService, taskSchedulersProvider, uriProvider)
        {
        }
    }
}
