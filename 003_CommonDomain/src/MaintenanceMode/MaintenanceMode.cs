/*
 * Immutable maintenance state: a flag plus an optional end time. The parameterless constructor
 * gives false and null, the same values as the shared DisabledMaintenanceMode instance.
 */
using System;

namespace Common.Domain.MaintenanceMode
{
    public class MaintenanceMode
    {
        public MaintenanceMode()
        { }

        public MaintenanceMode(DateTime? maintenanceDateEnd, bool isMaintenanceMode)
        {
            MaintenanceDateEnd = maintenanceDateEnd;
            IsMaintenanceMode = isMaintenanceMode;
        }

        public static readonly MaintenanceMode DisabledMaintenanceMode = new MaintenanceMode(null, false);

        public bool IsMaintenanceMode { get; }
        public DateTime? MaintenanceDateEnd { get; }
    }
}
