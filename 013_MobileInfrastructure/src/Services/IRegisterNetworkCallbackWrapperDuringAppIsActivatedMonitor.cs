using System;

namespace Mobile.Infrastructure.Services
{
	/// <summary>
	/// Keeps the network callback registered while the app is in the foreground; resolving it once
	/// starts the monitoring.
	/// </summary>
	public interface IRegisterNetworkCallbackWrapperDuringAppIsActivatedMonitor : IDisposable
	{
	}
}
