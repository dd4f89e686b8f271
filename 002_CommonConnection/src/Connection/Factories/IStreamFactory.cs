/*
 * Wraps a socket in an SSL stream.
 */
using Core.Framework.Extension.Sockets;

namespace Common.Connection.Connection.Factories;

public interface IStreamFactory
{
    ISslStream CreateSslStream(ISocket socket);
}
