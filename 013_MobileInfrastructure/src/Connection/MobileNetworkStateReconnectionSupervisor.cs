/*
 * Triggers a reconnect when the device network state changes, as long as the application is active
 * and the new state is not Disconnected. It listens to the network state provider from
 * construction until Dispose. The reconnection service and application state are taken as Lazy, so
 * they are resolved only when the handler first reads them.
 */
using Common.Infrastructure.Application;
using Common.Domain.Connection;
using Common.Infrastructure.Connection.Reconnect;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Infrastructure.Network;
using System;

namespace Mobile.Infrastructure.Connection
{
  [Export(InstanceKind.Single, typeof(MobileNetworkStateReconnectionSupervisor))]
  public class MobileNetworkStateReconnectionSupervisor : IDisposable
  {
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger("MobileNetworkStateReconnectionSupervisor");

    private readonly Lazy<IActiveApplicationState> _activeApplicationState;
    private readonly INetworkStateProvider _networkStateProvider;
    private readonly Lazy<IReconnectionService> _reconnectionService;

    public MobileNetworkStateReconnectionSupervisor(
      INetworkStateProvider networkStateProvider,
      Lazy<IReconnectionService> reconnectionService,
      Lazy<IActiveApplicationState> activeApplicationState)
    {
      _networkStateProvider = networkStateProvider;
      _reconnectionService = reconnectionService;
      _activeApplicationState = activeApplicationState;
      _networkStateProvider.Changed += OnNetworkStateChanged;
    }

    /// <summary>
    /// The check reads the current NetworkState instead of any event argument. Any change that
    /// leaves the network in a state other than Disconnected leads to a Reconnect with reason
    /// NetworkStateChanged, whatever the state was before.
    /// </summary>
    private void OnNetworkStateChanged()
    {
      // Changes while inactive are skipped, and so is a change to Disconnected, since there is no
      // network to reconnect over.
      if (!_activeApplicationState.Value.IsActive || _networkStateProvider.NetworkState == NetworkState.Disconnected)
      {
        return;
      }

      _logger.Info("Reconnecting due to NetworkStateChanged");
      _reconnectionService.Value.Reconnect(DisconnectReason.NetworkStateChanged);
    }

    public void Dispose()
    {
      _networkStateProvider.Changed -= OnNetworkStateChanged;
    }
  }
}
