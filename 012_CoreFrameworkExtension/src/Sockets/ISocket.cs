/*
 * Disposable socket that connects to a host name or IP address and port, then yields a network
 * stream with read and write timeouts.
 */
#pragma warning disable 1591
using System;

namespace Core.Framework.Extension.Sockets
{
	public interface ISocket : IDisposable
	{
		bool Connected { get; }

		INetworkStream ToNetworkStream(int readTimeout, int writeTimeout);

		void Connect(string hostNameOrIpAddress, int port);
	}
}
