/*
 * Adds and removes positions in bulk and returns calculated spot values for one position. It
 * raises RecalculationNeeded for a single position.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Trading.Positions;

namespace Common.Infrastructure.Server.Repositories.Positions.Calculations
{
    public interface IRecalculatedPositionsStorage
    {
        void Add(IEnumerable<IPosition> positions);
        void Remove(IEnumerable<IPosition> positions);

        IPositionCalculatedValues GetSpotValuesForPosition(IPosition position);

        event Action<IPosition> RecalculationNeeded;
    }
}
