/*
 * Tracks the current maintenance mode and raises MaintenanceModeChanged only on a real change. A
 * maintenance error response starts a single download of period info. Its end time becomes an
 * active mode unless it has already passed, or an active mode with an equal or later end is
 * already set. An exit event resets to disabled and reopens the download gate. Handlers assert the
 * main thread, so the gate flag is used without locking.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Common.Connection.Maintenance;
using Common.Domain.MaintenanceMode;
using Common.Domain.Time;

namespace Common.Infrastructure.Server.Connection.Maintenance
{
	[Export(InstanceKind.Single, typeof(IMaintenanceModeInfoService))]
	public class MaintenanceModeInfoService : IMaintenanceModeInfoService, IDisposable
	{
		private readonly ILocalTimeService _localTimeService;
		private readonly IMaintenanceModeExitEventSource _maintenanceModeExitEventSource;
		private readonly IMaintenancePeriodJsonDownloader _maintenancePeriodJsonDownloader;
		private readonly IMaintenanceErrorResponseEventSource _maintenanceErrorResponseEventSource;
		private Common.Domain.MaintenanceMode.MaintenanceMode _maintenanceMode = Common.Domain.MaintenanceMode.MaintenanceMode.DisabledMaintenanceMode;
		/// <summary>
		/// Closed by the first error response and reopened only by the exit event. Further errors
		/// are ignored until then, even when the download returned nothing.
		/// </summary>
		private bool _isProcessingMaintenancePeriodInfo;

		public MaintenanceModeInfoService(
			IMaintenanceModeExitEventSource maintenanceModeExitEventSource, 
			ILocalTimeService localTimeService, 
			IMaintenancePeriodJsonDownloader maintenancePeriodJsonDownloader,
			IMaintenanceErrorResponseEventSource maintenanceErrorResponseEventSource)
		{
			_maintenanceModeExitEventSource = maintenanceModeExitEventSource;
			_localTimeService = localTimeService;
			_maintenancePeriodJsonDownloader = maintenancePeriodJsonDownloader;
			_maintenanceErrorResponseEventSource = maintenanceErrorResponseEventSource;
			
			_maintenanceModeExitEventSource.MaintenanceExitRequired += OnMaintenanceExitRequired;
			_maintenanceErrorResponseEventSource.MaintenanceErrorResponseReceived += OnErrorResponseReceived;
		}

		public event Action<Common.Domain.MaintenanceMode.MaintenanceMode> MaintenanceModeChanged;

		public Common.Domain.MaintenanceMode.MaintenanceMode MaintenanceMode
		{
			get => _maintenanceMode;
			private set
			{
				// Relies on MaintenanceMode equality to suppress duplicate notifications.
				if (_maintenanceMode == value)
				{
					return;
				}
				
				_maintenanceMode = value;
				MaintenanceModeChanged.Raise(_maintenanceMode);
			}
		}

		private void OnMaintenanceExitRequired()
		{
			ThreadAssert.IsMain();
			
			_isProcessingMaintenancePeriodInfo = false;
			
			MaintenanceMode = Common.Domain.MaintenanceMode.MaintenanceMode.DisabledMaintenanceMode;
		}

		private async void OnErrorResponseReceived()
		{
			ThreadAssert.IsMain();

			if (_isProcessingMaintenancePeriodInfo)
			{
				return;
			}

			_isProcessingMaintenancePeriodInfo = true;
			
			IMaintenancePeriodInfo periodInfo = await _maintenancePeriodJsonDownloader.GetPeriodInfo(PublicCancellationToken.None);
			// A null result leaves the gate closed, so no new download happens until an exit event
			// arrives.
			if (periodInfo == null)
			{
				return;
			}
			TrySetValue(periodInfo.MaintenanceEnd);
		}

		private void TrySetValue(DateTime maintenanceEndDateTime)
		{
			var newValue = CreateMaintenanceMode(maintenanceEndDateTime);
			if (!ShouldKeepPreviousMaintenanceMode(newValue))
			{
				MaintenanceMode = newValue;
			}
		}

		private bool ShouldKeepPreviousMaintenanceMode(Common.Domain.MaintenanceMode.MaintenanceMode newValue)
		{
			// Only a later end replaces an active mode. Example: with 10:00 stored, a 09:30 or
			// 10:00 result keeps 10:00, while 10:30 replaces it. If either end is missing, or
			// either mode is inactive, the new value is used.
			if (newValue.IsMaintenanceMode && MaintenanceMode.IsMaintenanceMode)
			{
				DateTime? newMaintenanceDateEnd = newValue.MaintenanceDateEnd;
				DateTime? previousMaintenanceDateEnd = MaintenanceMode.MaintenanceDateEnd;

				if (!newMaintenanceDateEnd.HasValue || !previousMaintenanceDateEnd.HasValue)
				{
					return false;
				}
				
				return (newMaintenanceDateEnd <= previousMaintenanceDateEnd);
			}
			
			return false;
		}

		private Common.Domain.MaintenanceMode.MaintenanceMode CreateMaintenanceMode(DateTime maintenanceEndDateTime)
		{
			// End times at or before the current UTC time give the disabled mode. Example: at
			// 12:00 UTC, an end of 11:59 disables, and an end of 12:05 activates.
			if (_localTimeService.LocalUtcNow >= maintenanceEndDateTime)
			{
				return Common.Domain.MaintenanceMode.MaintenanceMode.DisabledMaintenanceMode;
			}

			return new Common.Domain.MaintenanceMode.MaintenanceMode(maintenanceEndDateTime, true);
		}

		public void Dispose()
		{
			// Detaches both sources; the current mode is kept.
			_maintenanceModeExitEventSource.MaintenanceExitRequired -= OnMaintenanceExitRequired;
			_maintenanceErrorResponseEventSource.MaintenanceErrorResponseReceived -= OnErrorResponseReceived;
		}
	}
}
