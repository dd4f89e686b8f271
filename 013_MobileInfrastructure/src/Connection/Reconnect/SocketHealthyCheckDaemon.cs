/*
 * Checks socket health with a ping. When the server communicator is ready, a ping request is sent
 * and a timeout timer is started. A ping response stops the timer. If the timer ticks first, the
 * connection is rebuilt through the reconnection service with reason Timeout.
 */
using Common.Connection;
using Common.Domain.Connection;
using Common.Domain.Extensions;
using Common.Infrastructure.Connection.Reconnect;
using Core.Connection.Protobuf;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;
using Mobile.Domain.Connection.Reconnect;
using Mobile.Infrastructure.Application.States;

namespace Mobile.Infrastructure.Connection.Reconnect
{
  [Export(InstanceKind.Single, typeof(ISocketHealthyCheckDaemon))]
  public class SocketHealthyCheckDaemon : ISocketHealthyCheckDaemon
  {
    private readonly IServerCommunicator _serverCommunicator;
    private readonly IForegroundApplicationState _foregroundApplicationState;
    private readonly IReconnectionService _reconnectionService;
    private readonly IPowerConsumingMainThreadTimer _pingTimeoutTimer;

    private void OnPingTimeoutTick()
    {
      _reconnectionService.Reconnect(DisconnectReason.Timeout);
      // The timer is stopped after the reconnect so that it does not tick again and trigger
      // another reconnect.
      _pingTimeoutTimer.Stop();
    }

    private void StartTimerIfNeeded()
    {
      if (_serverCommunicator.IsNotReady())
      {
        return;
      }

      _serverCommunicator.SendRequest(new ProtoProxyPingReq());
      _pingTimeoutTimer.Start();
    }

    private void OnProtoProxyPingRes(ProtoProxyPingRes response, string __)
    {
      _pingTimeoutTimer.Stop();
    }
  }
}
