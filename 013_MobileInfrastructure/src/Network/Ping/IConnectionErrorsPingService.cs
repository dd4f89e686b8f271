using System;

namespace Mobile.Infrastructure.Network.Ping
{
	/// <summary>
	/// Pings the known servers while the main connection is failing.
	/// </summary>
	public interface IConnectionErrorsPingService : IDisposable
	{
	}
}
