using System;

namespace Common.Connection.Maintenance
{
    /// <summary>
    /// Fires when we need to display the maintenance mode scene
    /// This should NOT be treated as a transient event.
    /// A subscriber must not unsubscribe when first notified
    /// </summary>
    public interface IMaintenanceModeExitEventSource
    {
        event Action MaintenanceExitRequired;
        /// <summary>
        /// Fires MaintenanceExitRequired; subscribers stay attached because it may fire more than
        /// once.
        /// </summary>
        void RaiseExit();
    }
}
