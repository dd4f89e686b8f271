/*
 * Deal holding a depth snapshot: UpdateDepthSnapshot supplies a new one, DepthSnapshotReceived
 * signals its arrival, and DepthSnapshotId is nullable.
 */
using System;
using Common.Domain.PriceSnapshot;

namespace Common.Domain.Deals
{
    public interface IDealWithDepthSnapshot
    {
        IDepthSnapshot DepthSnapshot { get; }

        event Action DepthSnapshotReceived;

        void UpdateDepthSnapshot(IDepthSnapshot depthSnapshot);

        long? DepthSnapshotId { get; }
    }
}
