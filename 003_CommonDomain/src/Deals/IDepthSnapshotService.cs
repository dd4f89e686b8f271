/*
 * Receives a depth snapshot for the given deal and applies it to that deal.
 */
namespace Common.Domain.Deals
{
    public interface IDepthSnapshotService
    {
        void ReceiveAndApplyDepthSnapshot(IDealWithDepthSnapshot newDeal);
    }
}
