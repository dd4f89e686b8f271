/*
 * Logs "kycOpened" with plant and broker name each time the KYC-screen-open source raises its
 * event, from construction until Dispose.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Connection;
using Common.Domain.Parameters;
using Mobile.ViewModels.Analytic.Events;

namespace Mobile.Infrastructure.Analytic.CustomInAppEvents.EventHandlers
{
  public class KycScreenOpenCustomInAppEventHandler : CustomInAppEventHandlerBase, IDisposable
  {
    private readonly IKycScreenOpenEventSource _kycScreenOpenEventSource;
    private readonly IServerParametersService _serverParametersService;

    public KycScreenOpenCustomInAppEventHandler(
      ILogEventService logEventService,
      ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
      IKycScreenOpenEventSource kycScreenOpenEventSource,
      IServerParametersService serverParametersService)
      : base(logEventService, cIdMainConnectionStatusProvider)
    {
      _kycScreenOpenEventSource = kycScreenOpenEventSource;
      _serverParametersService = serverParametersService;
      _kycScreenOpenEventSource.Raised += OnKycScreenOpened;
    }

    /// <summary>
    /// This runs on every raise with no filtering, so repeated opens log repeated events.
    /// </summary>
    private void OnKycScreenOpened()
    {
      // The base class adds userId to this dictionary before the event is sent.
      var eventData = new Dictionary<string, string>
      {
        { "plant", _serverParametersService.PlantId },
        { "brokerName", _serverParametersService.ImmutableSimplifiedBrokerName }
      };

      LogEvent("kycOpened", eventData);
    }

    /// <summary>
    /// Removes the handler, so the event source no longer references it or triggers more logging
    /// through it.
    /// </summary>
    public void Dispose() =>
      _kycScreenOpenEventSource.Raised -= OnKycScreenOpened;
  }
}
