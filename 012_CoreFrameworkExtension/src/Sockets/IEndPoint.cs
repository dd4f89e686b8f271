/*
 * A network endpoint given as a host name and a port.
 */
#pragma warning disable 1591
namespace Core.Framework.Extension.Sockets
{
	public interface IEndPoint
	{
		string Host { get; }
		int Port { get; }
	}
}
