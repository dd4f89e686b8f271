/*
 * Exposes a NetworkStream through INetworkStream. GetStream returns the wrapped instance itself,
 * and Dispose disposes it, so the wrapper owns the stream and callers must not use it afterwards.
 */
using System.IO;
using System.Net.Sockets;

namespace Core.Framework.Extension.Sockets
{
    public class NetworkStreamWrapper : INetworkStream
    {
        private readonly NetworkStream _networkStream;

        public NetworkStreamWrapper(NetworkStream networkStream)
        {
            _networkStream = networkStream;
        }

        public Stream GetStream()
        {
            return _networkStream;
        }

        public void Dispose()
        {
            _networkStream.Dispose();
        }
    }
}
