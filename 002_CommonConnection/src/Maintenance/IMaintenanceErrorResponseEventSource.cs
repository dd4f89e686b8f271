/*
 * Exposes a maintenance error event and a call that raises it when an error code requires it.
 */
using System;

namespace Common.Connection.Maintenance
{
    public interface IMaintenanceErrorResponseEventSource
    {
        event Action MaintenanceErrorResponseReceived;
        void RaiseMaintenanceErrorResponseReceivedIfNeeded(string errorCode);
    }
}
