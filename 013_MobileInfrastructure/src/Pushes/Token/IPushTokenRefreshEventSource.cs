/*
 * Signals through an event that the push token was refreshed.
 */
using System;

namespace Mobile.Infrastructure.Pushes.Token
{
    public interface IPushTokenRefreshEventSource
    {
        event Action Refreshed;
    }
}
