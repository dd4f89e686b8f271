/*
 * Creates endpoints from a host name and port without resolving or checking either value.
 */
using Common.Connection.Connection.Factories;
using Core.Framework.Extension.Sockets;

namespace Common.Infrastructure.Connection.Factories
{
	public class EndPointFactory : IEndPointFactory
	{
		public IEndPoint CreateDnsEndPoint(string host, int port)
		{
			return new EndPoint(host, port);
		}
	}
}
