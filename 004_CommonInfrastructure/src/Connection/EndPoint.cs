/*
 * Holds an immutable host and port pair, and ToString formats it as host:port, for example
 * "localhost:443".
 */
using Core.Framework.Extension.Sockets;

namespace Common.Infrastructure.Connection
{
	internal class EndPoint : IEndPoint
	{
		public string Host { get; }
		public int Port { get; }

		public EndPoint(string host, int port)
		{
			Host = host;
			Port = port;
		}

		public override string ToString()
		{
			return string.Format("{0}:{1}", Host, Port);
		}
	}
}
