/*
 * Attaches market depth snapshots to deals. When a deal refers to a snapshot id, the snapshot is
 * requested from the caching service and written into the deal once that request succeeds.
 */
using Common.Domain.Deals;
using Common.Domain.Promises;
using Common.Infrastructure.Server.Deals;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Repositories.Deals
{
    [Export(InstanceKind.Single, typeof(IDepthSnapshotService))]
    public class DepthSnapshotService : IDepthSnapshotService
    {
        private readonly IDepthSnapshotServiceWithCashing _depthSnapshotServiceWithCashing;

        public DepthSnapshotService(IDepthSnapshotServiceWithCashing depthSnapshotServiceWithCashing)
        {
            _depthSnapshotServiceWithCashing = depthSnapshotServiceWithCashing;
        }

        public void ReceiveAndApplyDepthSnapshot(IDealWithDepthSnapshot newDeal)
        {
            var depthSnapshotId = newDeal.DepthSnapshotId;
            // A deal without a snapshot id is left unchanged and nothing is requested.
            if (depthSnapshotId == null)
            {
                return;
            }

            _depthSnapshotServiceWithCashing.GetEntity(depthSnapshotId.Value).OnSuccess(
                result => newDeal.UpdateDepthSnapshot(result.Entity));
        }
    }
}
