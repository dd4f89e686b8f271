/*
 * Indexed, countable collection of positions with Opened, Closed and Modified events declared as
 * Action delegates.
 */
using System;
using System.Collections.Generic;

namespace dorlaTor.API
{
    public interface Positions : IEnumerable<Position>
    {
        Position this[int index] { get; }

        int Count { get; }

        event Action<PositionOpenedEventArgs> Opened;

        event Action<PositionClosedEventArgs> Closed;

        event Action<PositionModifiedEventArgs> Modified;
    }
}
