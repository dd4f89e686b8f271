/*
 * An IOException is fatal unless its inner SocketException reports WouldBlock, and with no socket
 * inner exception the null comparison also yields fatal.
 */
using System.IO;
using System.Net.Sockets;
using Common.Connection.Connection.Channel;

namespace Common.Infrastructure.Connection
{
	public class SocketExceptionHandler : ISocketExceptionHandler
	{
		public bool IsFatalException(IOException exception)
		{
			var socketException = exception.InnerException as SocketException;

			return socketException?.SocketErrorCode != SocketError.WouldBlock;
		}
	}
}
