/*
 * Exposes a read-only start DateTime and end DateTime for one period.
 */
using System;

namespace Common.Infrastructure.Server.Connection.Maintenance
{
    public interface IMaintenancePeriodInfo
    {
        DateTime MaintenanceStart { get; }

        DateTime MaintenanceEnd { get; }
    }
}
