using System;

namespace Mobile.Domain.CId
{
	/// <summary>
	/// Watches the automatic login to the hub and shows the login screen when it fails.
	/// </summary>
	public interface IAutoConnectDaemon : IDisposable
	{
	}
}
