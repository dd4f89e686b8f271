/*
 * Declares a factory that returns an ISocket for a given socket type and protocol type.
 */
namespace Core.Framework.Extension.Sockets
{
	public interface ISocketFactory
	{
		ISocket CreateSocket(SocketType socketType, ProtocolType protocolType);
	}
}
