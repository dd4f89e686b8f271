/*
 * Opens an SSL-wrapped remote connection. It connects a socket through the plain connection
 * factory, wraps that socket in an SSL stream, authenticates as client against the endpoint host,
 * and returns the socket and stream together as a RemoteConnection.
 */
using Common.Connection.Connection.Factories;
using Core.Container.Attributes;
using Core.Framework.Extension.Connection;

namespace Common.Infrastructure.Connection.Factories
{
    [Export(InstanceKind.Single, typeof(ISslConnectionFactory))]
    public class SslEncryptedConnectionFactory : ISslConnectionFactory
    {
        private readonly IConnectionFactory _connectionFactory;
        private readonly IStreamFactory _streamFactory;

        public SslEncryptedConnectionFactory(IStreamFactory streamFactory, IConnectionFactory connectionFactory)
        {
            _streamFactory = streamFactory;
            _connectionFactory = connectionFactory;
        }

        public IRemoteConnection Connect(ConnectionEndPoint remoteEndPoint)
        {
            var socket = _connectionFactory.Connect(remoteEndPoint);
            var sslStream = _streamFactory.CreateSslStream(socket);

            // The endpoint host is passed as the target host for the handshake. If authentication
            // throws, the exception leaves Connect and no RemoteConnection is returned.
            sslStream.AuthenticateAsClient(remoteEndPoint.Host);

            return new RemoteConnection(socket, sslStream);
        }
    }
}
