/*
 * Snapshot of DepthSnapshotEntry items, also exposed through a Depthes sequence.
 */
using System.Collections.Generic;
using Common.Domain.PriceSnapshot;

namespace Common.Domain.Deals
{
    public interface IDepthSnapshot : ISnapshot<DepthSnapshotEntry>
	{
		IEnumerable<DepthSnapshotEntry> Depthes { get; }
	}
}
