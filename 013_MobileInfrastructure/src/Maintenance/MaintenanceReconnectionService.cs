/*
 * Disconnects when maintenance mode begins and reconnects when the announced end time arrives.
 * Each mode change from the info service either schedules a throttled event for the end time or,
 * when maintenance is off, drops any scheduled one. At most one such event exists, held in
 * _eventWithThrottling, and Dispose drops it together with the subscription.
 */
using Core.Container.Attributes;
using Common.Domain.Connection;
using Common.Domain.MaintenanceMode;
using Common.Domain.Services;
using Common.Domain.Time;
using Common.Domain.Timers;
using Common.Connection.Maintenance;
using Common.Infrastructure.Connection.Managers;
using Common.Infrastructure.Connection.Reconnect;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Core.Framework.Extension.Threading.Timers;

namespace Mobile.Infrastructure.Maintenance
{
    [Export(InstanceKind.Single, typeof(IMaintenanceReconnectionService))]
    public class MaintenanceReconnectionService : IMaintenanceReconnectionService
    {
        private readonly IEventWithThrottlingFactory _eventWithThrottlingFactory;
        private readonly ILocalTimeService _localTimeService;
        private readonly IMaintenanceModeExitEventSource _maintenanceModeExitEventSource;
        private readonly IMaintenanceModeInfoService _maintenanceModeInfoService;
        private readonly IReconnectionService _reconnectionService;
        private readonly ITimeService _timeService;
        private IEventWithThrottling _eventWithThrottling;

        public MaintenanceReconnectionService(IMaintenanceModeExitEventSource maintenanceModeExitEventSource,
            IMaintenanceModeInfoService maintenanceModeInfoService, IEventWithThrottlingFactory eventWithThrottlingFactory,
            IReconnectionService reconnectionService, ILocalTimeService localTimeService,  ITimeService timeService)
        {
            _maintenanceModeExitEventSource = maintenanceModeExitEventSource;
            _maintenanceModeInfoService = maintenanceModeInfoService;
            _eventWithThrottlingFactory = eventWithThrottlingFactory;
            _reconnectionService = reconnectionService;
            _localTimeService = localTimeService;
            _timeService = timeService;
            _maintenanceModeInfoService.MaintenanceModeChanged += OnMaintenanceModeChanged;
        }

        private void OnMaintenanceModeChanged(MaintenanceMode maintenanceMode)
        {
            if (!maintenanceMode.IsMaintenanceMode)
            {
                // Leaving maintenance mode through the info service cancels the pending reconnect;
                // no reconnect is issued on this path.
                TryDropDeferCall();

                return;
            }

            // Disconnecting comes before scheduling, so the reconnect is queued only after the
            // disconnect request.
            _reconnectionService.DisconnectIfNeeded(DisconnectReason.MaintenancePeriodStarted);

            ScheduleReconnect(maintenanceMode);
        }

        private void TryDropDeferCall()
        {
            if (_eventWithThrottling != null)
            {
                _eventWithThrottling.Raised -= Reconnect;
                _eventWithThrottling.Dispose();
                _eventWithThrottling = null;
            }
        }

        private void ScheduleReconnect(MaintenanceMode maintenanceMode)
        {
            // Any earlier schedule is dropped first, so a repeated maintenance notice replaces the
            // reconnect instead of adding a second one.
            TryDropDeferCall();
            _eventWithThrottling = _eventWithThrottlingFactory.Create(
                maintenanceMode.MaintenanceDateEnd!.Value - (_timeService.ServerUtcNow ?? _localTimeService.LocalUtcNow),
                false, TimerPriority.High);
            _eventWithThrottling.Raised += Reconnect;
            _eventWithThrottling.RaiseIfNeeded();
        }

        private void Reconnect()
        {
            // The exit is announced before reconnecting with reason MaintenancePeriodEnded.
            _maintenanceModeExitEventSource.RaiseExit();
            _reconnectionService.Reconnect(DisconnectReason.MaintenancePeriodEnded);
        }

        public void Dispose()
        {
            _maintenanceModeInfoService.MaintenanceModeChanged -= OnMaintenanceModeChanged;
            TryDropDeferCall();
        }
    }
}
