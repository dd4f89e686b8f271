/*
 * A frontend repository of positions, with events for open, update and close, and before and after
 * protection is applied.
 */
using System;
using Common.Domain.Repositories;
using Common.Domain.Trading.Positions;

namespace Common.Domain.AlgoModel.Repositories
{
    public interface IAlgoPositionRepository : IFrontendRepository<IPosition>
    {
        /// <summary>
        /// Nullable, because a position may have no open order id.
        /// </summary>
        long? TryGetOpenOrderId(IPosition position);

        event Action<string, IPosition> PositionOpened;

        event Action<string, IPosition> PositionUpdated;

        event Action<PositionClosedArgs> PositionClosed;

        event Action<string> BeforeProtectionApplied;

        event Action<ProtectionAppliedEventArgs> AfterProtectionApplied;
    }
}
