/*
 * Logs "kycSubmitted" with plant and broker name each time the KYC-screen-submitted source raises,
 * from construction until Dispose.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Connection;
using Common.Domain.Parameters;
using Mobile.ViewModels.Analytic.Events;

namespace Mobile.Infrastructure.Analytic.CustomInAppEvents.EventHandlers
{
  public class KycScreenSubmittedCustomInAppEventHandler : CustomInAppEventHandlerBase, IDisposable
  {
    private readonly IKycScreenSubmittedEventSource _kycScreenSubmittedEventSource;
    private readonly IServerParametersService _serverParametersService;

    public KycScreenSubmittedCustomInAppEventHandler(
      ILogEventService logEventService,
      ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
      IKycScreenSubmittedEventSource kycScreenSubmittedEventSource,
      IServerParametersService serverParametersService)
      : base(logEventService, cIdMainConnectionStatusProvider)
    {
      _kycScreenSubmittedEventSource = kycScreenSubmittedEventSource;
      _serverParametersService = serverParametersService;
      // Because the subscription is made in the constructor, raises that happen before this
      // handler is built are not logged.
      _kycScreenSubmittedEventSource.Raised += OnKycScreenSubmitted;
    }

    /// <summary>
    /// No filtering is done, so every raise logs a separate event, including repeated submissions.
    /// The base class adds userId.
    /// </summary>
    private void OnKycScreenSubmitted()
    {
      var eventData = new Dictionary<string, string>
      {
        { "plant", _serverParametersService.PlantId },
        { "brokerName", _serverParametersService.ImmutableSimplifiedBrokerName }
      };

      LogEvent("kycSubmitted", eventData);
    }

    /// <summary>
    /// Unsubscribes, so later raises on the source no longer reach this handler.
    /// </summary>
    public void Dispose() =>
      _kycScreenSubmittedEventSource.Raised -= OnKycScreenSubmitted;
  }
}
