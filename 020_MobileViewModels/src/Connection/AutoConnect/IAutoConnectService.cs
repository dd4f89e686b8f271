/*
 * Starts connecting, can be paused through the IDisposable that Pause returns, and reports login
 * failures with an Error.
 */
using Common.Domain.Connection;
using System;

namespace Mobile.ViewModels.Connection.AutoConnect
{
	public interface IAutoConnectService
	{
		void Connect();
		IDisposable Pause();

		event Action<Error> LoginFailed;
	}
}
