/*
 * Reports whether reconnection is suspended and raises an event when that changes.
 */
using System;

namespace Common.Connection.Connection
{
    public interface ISuspendReconnectionProvider
    {
        bool IsSuspended { get; }

        event Action IsSuspendedChanged;
    }
}
