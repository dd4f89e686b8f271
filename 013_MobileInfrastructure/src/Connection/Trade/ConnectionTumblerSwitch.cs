/*
 * Turns the trade connection off by pausing the auto-connect service and dropping the cID and
 * server connections, and turns it on by lifting that pause. _pauseToken holds the handle returned
 * by Pause while off and is null while on. TurnOn does not connect by itself.
 */
using Common.Domain.Connection;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Infrastructure.Connection;
using Mobile.ViewModels.Connection.AutoConnect;
using System;

namespace Mobile.Infrastructure.Connection.Trade
{
  [Export(InstanceKind.Single, typeof(IConnectionTumblerSwitch))]
  public class ConnectionTumblerSwitch : IConnectionTumblerSwitch
  {
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ConnectionTumblerSwitch));
    private readonly IAutoConnectService _autoConnectService;
    private readonly IConnectionManager _connectionManager;
    private IDisposable _pauseToken;

    public ConnectionTumblerSwitch(IAutoConnectService autoConnectService,
      IConnectionManager connectionManager)
    {
      _autoConnectService = autoConnectService;
      _connectionManager = connectionManager;
    }

    private ConnectionState CServerState => _connectionManager.Server.State;

    private Common.Domain.CId.CIdMainConnectionState CIdState => _connectionManager.CId.Status.Value.State;

    public void TurnOn()
    {
      // A TurnOn with no earlier TurnOff only logs and leaves everything as it is.
      if (_pauseToken == null)
      {
        _logger.Info("IAutoConnectService is not paused");
        return;
      }

      _logger.Info("TurnOn");
      LogServerAndHubStates();
      _pauseToken?.Dispose();
      _pauseToken = null;
    }

    public void TurnOff(DisconnectReason disconnectReason)
    {
      // A repeated TurnOff keeps the existing pause handle instead of taking a second one. It
      // still disconnects anything that is not already Disconnected.
      if (_pauseToken == null)
      {
        _pauseToken = _autoConnectService.Pause();
      }
      else
      {
        _logger.Info("IAutoConnectService is already paused");
      }

      _logger.Info("TurnOff Disconnect from cID and cServer");
      LogServerAndHubStates();

      if (CIdState != Common.Domain.CId.CIdMainConnectionState.Disconnected)
      {
        _connectionManager.DisconnectFromCId(disconnectReason);
      }

      if (CServerState != ConnectionState.Disconnected)
      {
        _connectionManager.DisconnectFromServer(disconnectReason);
      }
    }

    private void LogServerAndHubStates()
    {
      // PadLeft(15) right-aligns both labels. "cID State: " is 11 characters and gets 4 leading
      // spaces, while "cServer State: " is already 15, so the two values line up.
      _logger.Info("cID State: ".PadLeft(15) + CIdState);
      _logger.Info("cServer State: ".PadLeft(15) + CServerState);
    }
  }
}
