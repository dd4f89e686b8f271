/*
 * One call adds a wrapper by command id and position and executes it. Protection can also be
 * forced by position id, and ProtectionApplied is raised with event args.
 */
using System;
using Common.Domain.AlgoModel.Repositories;
using Common.Domain.Trading.Positions;

namespace Common.Infrastructure.Server.Repositories.Positions
{
    public interface IAlgoPositionProtectionWrappersContainer : IDisposable
    {
        void AddAndExecute(string cmdId, IPosition position, bool isReversePosition);
        void ForcePositionProtectionsApplyIfNeeded(long positionId);
        event Action<ProtectionAppliedEventArgs> ProtectionApplied;
    }
}
