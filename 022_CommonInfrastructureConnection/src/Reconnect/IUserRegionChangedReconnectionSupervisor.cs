using System;

namespace Common.Infrastructure.Connection.Reconnect
{
    /// <summary>
    /// Reconnects when the CId tells that the user's region has changed.
    /// </summary>
    public interface IUserRegionChangedReconnectionSupervisor : IDisposable
    {
    }
}
