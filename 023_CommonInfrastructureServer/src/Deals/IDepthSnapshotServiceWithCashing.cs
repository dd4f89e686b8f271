using Common.Domain.Deals;
using Common.Domain.Trade;

namespace Common.Infrastructure.Server.Deals
{
    /// <summary>
    /// Price snapshots of deals by id, each asked for once.
    /// </summary>
    public interface IDepthSnapshotServiceWithCashing : IDomainEntityByIdService<IDepthSnapshot>
    {
    }
}
