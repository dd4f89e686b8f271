/*
 * Joins a socket with its SSL stream. Every read and write goes through the stream returned by
 * GetStream() on each call, and Dispose releases both objects.
 */
using System.Threading;
using System.Threading.Tasks;
using Core.Framework.Extension.Sockets;

namespace Common.Connection.Connection.Factories;

public class RemoteConnection : IRemoteConnection
{
    public RemoteConnection(ISocket socket, ISslStream sslStream)
    {
        _socket = socket;
        _sslStream = sslStream;
    }

    #region IRemoteConnection Members

    /// <summary>
    /// The stream is fetched on each call rather than cached, and the async read's task is returned
    /// as is, so the task's count is the number of bytes read.
    /// </summary>
    public Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
    {
        return _sslStream.GetStream().ReadAsync(buffer, offset, count, cancellationToken);
    }

    public Task Write(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
    {
        return _sslStream.GetStream().WriteAsync(buffer, offset, count, cancellationToken);
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// The SSL stream is disposed before the socket it was created alongside.
    /// </summary>
    public void Dispose()
    {
        _sslStream.Dispose();
        _socket.Dispose();
    }

    #endregion

    private readonly ISocket _socket;
    private readonly ISslStream _sslStream;
}
