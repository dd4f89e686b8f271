/*
 * Wraps a System.Net.Sockets socket to give the connection layer a blocking connect with a timeout
 * and a network stream view. Connect runs BeginConnect/EndConnect as a task and waits for it. If
 * the socket is not connected when the wait ends, it is closed and a timeout error is thrown. The
 * lock-guarded _socketClosed flag is shared by that path, the late EndConnect callback and
 * Dispose.
 */
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Sockets;
using System;
using System.Net.Sockets;
using System.Threading.Tasks;
using AddressFamily = Core.Framework.Extension.Sockets.AddressFamily;
using ProtocolType = Core.Framework.Extension.Sockets.ProtocolType;
using SocketType = Core.Framework.Extension.Sockets.SocketType;

namespace Mobile.Infrastructure.Connection
{
  public class MobileSocketWrapper : ISocket, IDisposable
  {
    private readonly object _lockObject = new object();
    private readonly int _connectTimeoutInSeconds;
    private readonly Socket _socket;
    private bool _socketClosed;

    public MobileSocketWrapper(AddressFamily addressFamily, SocketType socketType, ProtocolType protocolType, int connectTimeoutInSeconds)
    {
      _connectTimeoutInSeconds = connectTimeoutInSeconds;
      _socket = new Socket(addressFamily.ToSystemType(), socketType.ToSystemType(), protocolType.ToSystemType());
    }

    public void DisableIpv6Only()
    {
      // A value of 0 clears IPv6Only, letting this IPv6 socket also reach IPv4 addresses.
      _socket.SetSocketOption(SocketOptionLevel.IPv6, SocketOptionName.IPv6Only, 0);
    }

    public INetworkStream ToNetworkStream(int readTimeout, int writeTimeout)
    {
      var networkStream = new NetworkStream(_socket)
      {
        ReadTimeout = readTimeout,
        WriteTimeout = writeTimeout
      };
      return new NetworkStreamWrapper(networkStream);
    }

    public bool Connected => _socket.Connected;

    public void Connect(string hostNameOrIpAddress, int port)
    {
      var socketLogger = new SocketLogger(hostNameOrIpAddress, port);
      socketLogger.BeginConnect();
      var task = ConnectAsync(_socket, hostNameOrIpAddress, port);
      HandleConnectWithTimeoutResult(task, socketLogger);
    }

    private void HandleConnectWithTimeoutResult(Task connectTask, SocketLogger logger)
    {
      // Seconds become milliseconds for Task.Wait; a setting of 10 gives a 10000 ms wait.
      var millisecondsTimeout = _connectTimeoutInSeconds * 1000;
      try
      {
        connectTask.Wait(millisecondsTimeout);
      }
      catch (AggregateException)
      {
        // A faulted connect is judged by _socket.Connected below.
      }
      connectTask.HandleException().ContinueWith(result => logger.Error(result.Exception), TaskContinuationOptions.OnlyOnFaulted);

      if (_socket.Connected)
      {
        logger.ConnectionEstablished();
        return;
      }

      // The flag is set before Close so that a callback still pending skips EndConnect on the
      // closed socket. Every outcome other than a connected socket, a refused connect as well as a
      // slow one, ends in the same TimedOut exception.
      lock (_lockObject)
      {
        _socketClosed = true;
      }
      _socket.Close();
      logger.Timeout(_connectTimeoutInSeconds);
      throw new SocketException((int)SocketError.TimedOut);
    }

    private Task ConnectAsync(Socket socket, string host, int port) => Task.Factory.FromAsync(
      (targetHost, targetPort, callback, state) => ((Socket)state).BeginConnect(targetHost, targetPort, callback, state),
      asyncResult =>
      {
        lock (_lockObject)
        {
          if (_socketClosed)
          {
            return;
          }

          ((Socket)asyncResult.AsyncState).EndConnect(asyncResult);
        }
      },
      host,
      port,
      socket);

    public void Dispose()
    {
      // Disposal happens at most once. A socket already closed by a connect timeout is not
      // disposed again.
      lock (_lockObject)
      {
        if (_socketClosed)
        {
          return;
        }

        _socketClosed = true;
      }
      _socket.Dispose();
    }
  }
}
