/*
 * Declares an asynchronous fetch of period info that takes a cancellation token for abandoning the
 * wait.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Infrastructure.Server.Connection.Maintenance
{
    public interface IMaintenancePeriodJsonDownloader
    {
        Task<IMaintenancePeriodInfo> GetPeriodInfo(IPublicCancellationToken cancellationToken);
    }
}
