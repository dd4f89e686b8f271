/*
 * Read-only list of open positions given to the algo, with Opened, Closed and Modified events.
 * SmallPositionsController builds it over its own list and calls each Invoke method inside its
 * safe-execute service.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using dorlaTor.API;
using dorlaTor.API.Collections;
using Core.Framework.Extension.Extensions;

namespace Mobile.CrossDomain.Positions
{
    /// <summary>
    /// The account's open positions as the algo sees them: a live view over the controller's list,
    /// with the events the controller raises.
    /// </summary>
    public class Positions : dorlaTor.API.Positions
    {
        private readonly IReadonlyList<Position> _items;

        public Positions(IReadonlyList<Position> items)
        {
            _items = items;
        }

        public Position this[int index] => _items[index];

        public int Count => _items.Count;

        public event Action<PositionOpenedEventArgs> Opened;

        public event Action<PositionClosedEventArgs> Closed;

        public event Action<PositionModifiedEventArgs> Modified;

        public void InvokeOpened(Position position)
        {
            Opened.Raise(new PositionOpenedEventArgs(position));
        }

        /// <summary>
        /// The reason comes from the host's close message, and the position is the same instance
        /// the algo saw opened and modified.
        /// </summary>
        public void InvokeClosed(Position position, PositionCloseReason reason)
        {
            Closed.Raise(new PositionClosedEventArgs(position, reason));
        }

        public void InvokeModified(Position position)
        {
            Modified.Raise(new PositionModifiedEventArgs(position));
        }

        public IEnumerator<Position> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        /// <summary>
        /// Non-generic enumeration forwards to the generic one.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
