using System;
using Core.Container.Attributes;

namespace Common.Connection.Maintenance
{
    /// <summary>
    /// Tells its listeners that maintenance mode is to be left.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IMaintenanceModeExitEventSource))]
    public class MaintenanceModeExitEventSource : IMaintenanceModeExitEventSource
    {
        public event Action MaintenanceExitRequired;

        public void RaiseExit()
        {
            MaintenanceExitRequired?.Invoke();
        }
    }
}
