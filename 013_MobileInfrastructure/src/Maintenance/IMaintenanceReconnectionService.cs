using System;

namespace Mobile.Infrastructure.Maintenance
{
	/// <summary>
	/// Reconnects when maintenance mode ends.
	/// </summary>
	public interface IMaintenanceReconnectionService : IDisposable
	{
	}
}
