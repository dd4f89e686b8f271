/*
 * Remembers the UTC time of the latest memory-trim event of the running-critical, moderate or
 * complete kind, and ignores every other kind. The getter returns null until such an event has
 * been registered.
 */
using System;
using Core.Framework.Extension.Threading;
using Common.Domain.Time;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.Droid.Infrastructure.Application
{
	public class TrimMemoryStatusService : ITrimMemoryStatusService
	{
		private readonly ILocalTimeService _localTimeService;
		private DateTime? _lastCriticalEventDateTime;

		public TrimMemoryStatusService(ILocalTimeService localTimeService)
		{
			_localTimeService = localTimeService;
		}

		public DateTime? TryGetLastTimeOfCriticalEvent()
		{
			return _lastCriticalEventDateTime;
		}

		public void RegisterEvent(MemoryTrimEventType type)
		{
			// Registration is allowed only on the main thread.
			ThreadAssert.IsMain();

			switch (type)
			{
				case MemoryTrimEventType.RunningCritical:
				case MemoryTrimEventType.Moderate:
				case MemoryTrimEventType.Complete:
					_lastCriticalEventDateTime = _localTimeService.LocalUtcNow;
					break;
			}
		}
	}
}
