/*
 * Announces each batch of positions that has just been recalculated.
 */
using System;
using System.Collections.Generic;

namespace Common.Domain.Trading.Positions
{
    public interface IPositionRecalculationService
    {
        event Action<IEnumerable<IPosition>> PositionsRecalculated;
    }
}
