using System;

namespace Mobile.Infrastructure.Connection.Copy
{
	/// <summary>
	/// Logs in to Copy automatically and shows the login screen when that fails.
	/// </summary>
	public interface ICopyAutoConnectDaemon : IDisposable
	{
	}
}
