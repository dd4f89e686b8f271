/*
 * Reacts to the connection status provider's LoggedIn event and checks IsNewlyCreated, so ordinary
 * logins to existing accounts log nothing. The subscription lasts from construction until Dispose.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Connection;
using Common.Domain.Parameters;

namespace Mobile.Infrastructure.Analytic.CustomInAppEvents.EventHandlers
{
  /// <summary>
  /// Logs "pellaRoCreated", tagged with plant and broker, for each login that created a new account.
  /// The base class adds userId.
  /// </summary>
  public class PellaRoCreatedCustomInAppEventHandler : CustomInAppEventHandlerBase, IDisposable
  {
    /// <summary>
    /// This keeps its own reference to the same provider the base class receives, because the base
    /// keeps its copy private and this class needs the provider to subscribe and unsubscribe.
    /// </summary>
    private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
    private readonly IServerParametersService _serverParametersService;

    public PellaRoCreatedCustomInAppEventHandler(
      ILogEventService logEventService,
      ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
      IServerParametersService serverParametersService)
      : base(logEventService, cIdMainConnectionStatusProvider)
    {
      _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
      _serverParametersService = serverParametersService;
      _cIdMainConnectionStatusProvider.LoggedIn += OnLoggedIn;
    }

    private void OnLoggedIn(CIdLoggedInEventArgs authEventArgs)
    {
      if (!authEventArgs.IsNewlyCreated)
        return;

      var eventData = new Dictionary<string, string>
      {
        { "plant", _serverParametersService.PlantId },
        { "brokerName", _serverParametersService.ImmutableSimplifiedBrokerName }
      };

      LogEvent("pellaRoCreated", eventData);
    }

    /// <summary>
    /// Unsubscribes from LoggedIn, so later logins no longer reach this handler.
    /// </summary>
    public void Dispose() =>
      _cIdMainConnectionStatusProvider.LoggedIn -= OnLoggedIn;
  }
}
