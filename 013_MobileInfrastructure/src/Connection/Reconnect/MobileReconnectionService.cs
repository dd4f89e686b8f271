/*
 * Reconnects the mobile client by tearing down the cID and server connections and handing
 * reconnection to the auto-connect service. Reconnected is raised synchronously at the end of
 * Reconnect, right after Connect returns, without checking what state the connection ended in.
 */
using Common.Domain.CId;
using Common.Domain.Connection;
using Common.Infrastructure.Connection.Reconnect;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Connection.AutoConnect;
using System;

namespace Mobile.Infrastructure.Connection.Reconnect
{
  [Export(InstanceKind.Single, typeof(IReconnectionService))]
  public class MobileReconnectionService : IReconnectionService
  {
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MobileReconnectionService));
    private readonly IAutoConnectService _autoConnectService;
    private readonly IConnectionManager _connectionManager;

    public MobileReconnectionService(IConnectionManager connectionManager,
      IAutoConnectService autoConnectService)
    {
      _connectionManager = connectionManager;
      _autoConnectService = autoConnectService;
    }

    public void Reconnect(DisconnectReason disconnectReason)
    {
      _logger.Info($"Reconnect {disconnectReason}");
      DisconnectIfNeeded(disconnectReason);
      long? currentUserLogin = _connectionManager.Server.CurrentUser?.Login;
      // A missing current user is logged as <NULL> instead of an empty value.
      _logger.Info("CurrentUserLogin: " + currentUserLogin.ToStringOrNullValue("<NULL>"));
      _autoConnectService.Connect();
      Reconnected?.Invoke();
    }

    public event Action Reconnected;

    /// <summary>
    /// Each connection is disconnected only when its state is not already Disconnected, cID first
    /// and then the server, with the caller's reason passed to both. When both are already down,
    /// the method only logs.
    /// </summary>
    public void DisconnectIfNeeded(DisconnectReason disconnectReason)
    {
      _logger.Info($"cId Status: {_connectionManager.CId.Status.Value.State}");

      if (_connectionManager.CId.Status.Value.State != CIdMainConnectionState.Disconnected)
      {
        _connectionManager.DisconnectFromCId(disconnectReason);
      }

      _logger.Info($"cServer Status: {_connectionManager.Server.State}");

      if (_connectionManager.Server.State != ConnectionState.Disconnected)
      {
        _connectionManager.DisconnectFromServer(disconnectReason);
      }
    }
  }
}
