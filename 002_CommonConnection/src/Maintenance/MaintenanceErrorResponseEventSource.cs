/*
 * A single exported instance that asks the maintenance code service about each error code passed
 * in and raises a parameterless event when one matches. Which codes count is decided wholly by the
 * service.
 */
using System;
using Core.Container.Attributes;

namespace Common.Connection.Maintenance
{
    /// <summary>
    /// Tells its listeners that the server answered with an error code of maintenance.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IMaintenanceErrorResponseEventSource))]
    public class MaintenanceErrorResponseEventSource : IMaintenanceErrorResponseEventSource
    {
        private readonly IMaintenanceErrorCodeService _maintenanceErrorCodeService;

        public MaintenanceErrorResponseEventSource(IMaintenanceErrorCodeService maintenanceErrorCodeService)
        {
            _maintenanceErrorCodeService = maintenanceErrorCodeService;
        }

        public event Action MaintenanceErrorResponseReceived;

        public void RaiseMaintenanceErrorResponseReceivedIfNeeded(string errorCode)
        {
            if (_maintenanceErrorCodeService.IsMaintenanceErrorCode(errorCode))
            {
                // The null-conditional call makes a match with no subscribers do nothing, and
                // listeners get only the signal, not the code.
                MaintenanceErrorResponseReceived?.Invoke();
            }
        }
    }
}
