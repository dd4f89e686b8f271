/*
 * Takes positions one at a time through Schedule and Remove, and hands them out as a sequence
 * through the Recalculate event.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Trading.Positions;

namespace Common.Infrastructure.Server.Repositories.Positions.Calculations
{
    public interface IPositionRecalculationScheduler : IDisposable
    {
        void Schedule(IPosition position);
        void Remove(IPosition position);

        event Action<IEnumerable<IPosition>> Recalculate;
    }
}
