using System;

namespace Mobile.Droid.Infrastructure.Application
{
	/// <summary>
	/// Remembers when the system last asked the app to trim memory at a critical level.
	/// </summary>
	public interface ITrimMemoryStatusService
	{
		/// <summary>
		/// Null until a critical trim event is registered.
		/// </summary>
		DateTime? TryGetLastTimeOfCriticalEvent();

		void RegisterEvent(MemoryTrimEventType type);
	}
}
