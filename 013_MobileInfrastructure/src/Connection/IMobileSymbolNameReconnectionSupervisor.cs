using System;

namespace Mobile.Infrastructure.Connection
{
	/// <summary>
	/// Reconnects when symbol names have to be reloaded.
	/// </summary>
	public interface IMobileSymbolNameReconnectionSupervisor : IDisposable
	{
	}
}
