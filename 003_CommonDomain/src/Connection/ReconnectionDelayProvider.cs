/*
 * Picks the delay between reconnection attempts depending on whether the maintenance mode service
 * reports maintenance.
 */
using System;
using Common.Domain.MaintenanceMode;
using Core.Container.Attributes;

namespace Common.Domain.Connection
{
    [Export(InstanceKind.Single, typeof(IReconnectionDelayProvider))]
    public class ReconnectionDelayProvider : IReconnectionDelayProvider
    {
        private readonly IMaintenanceModeInfoService _maintenanceModeInfoService;

        public ReconnectionDelayProvider(
            IMaintenanceModeInfoService maintenanceModeInfoService)
        {
            _maintenanceModeInfoService = maintenanceModeInfoService;
        }

        public TimeSpan GetDelayBetweenAttempts()
        {
            // One second between attempts normally, and twenty seconds while maintenance mode is
            // on.
            if (!_maintenanceModeInfoService.MaintenanceMode.IsMaintenanceMode)
                return TimeSpan.FromSeconds(1);

            return TimeSpan.FromSeconds(20);
        }
    }
}
