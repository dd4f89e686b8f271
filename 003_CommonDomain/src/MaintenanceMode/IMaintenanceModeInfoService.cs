/*
 * Current MaintenanceMode, with an event that carries the new value when it changes.
 */
using System;

namespace Common.Domain.MaintenanceMode
{
    public interface IMaintenanceModeInfoService
    {
        event Action<MaintenanceMode> MaintenanceModeChanged;

        MaintenanceMode MaintenanceMode { get; }
    }
}
