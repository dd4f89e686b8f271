/*
 * Schedules reconnects, is told when one succeeds, and raises an event requesting a reconnect.
 */
using System;

namespace Mobile.Infrastructure.Connection.Copy
{
    public interface IReconnectScheduler: IDisposable
    {
        void Schedule();
        
        void OnReconnectSucceeded();
        
        event Action ReconnectRequested;
    }
}
