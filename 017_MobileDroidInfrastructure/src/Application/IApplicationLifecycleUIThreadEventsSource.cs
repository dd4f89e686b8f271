using System;

namespace Mobile.Droid.Infrastructure.Application
{
	/// <summary>
	/// Application foreground and background transitions, raised on the UI thread.
	/// </summary>
	public interface IApplicationLifecycleUIThreadEventsSource
	{
		event Action EnterForeground;
		event Action EnterBackground;
	}
}
