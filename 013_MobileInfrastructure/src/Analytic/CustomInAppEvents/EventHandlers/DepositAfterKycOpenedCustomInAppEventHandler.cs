/*
 * Logs "depositAfterKycOpened" when the deposit screen opens after the KYC screen has opened.
 * Opening the KYC screen arms a one-shot listener on the deposit-screen source. The next
 * deposit-screen open logs the event and disarms the listener, so the KYC screen has to open again
 * before the event can log again.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Connection;
using Common.Domain.Parameters;
using Mobile.ViewModels.Analytic.Events;

namespace Mobile.Infrastructure.Analytic.CustomInAppEvents.EventHandlers
{
  public class DepositAfterKycOpenedCustomInAppEventHandler : CustomInAppEventHandlerBase, IDisposable
  {
    private readonly IDepositScreenOpenEventSource _depositScreenOpenEventSource;
    private readonly IKycScreenOpenEventSource _kycScreenOpenEventSource;
    private readonly IServerParametersService _serverParametersService;

    public DepositAfterKycOpenedCustomInAppEventHandler(
      ILogEventService logEventService,
      ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
      IKycScreenOpenEventSource kycScreenOpenEventSource,
      IDepositScreenOpenEventSource depositScreenOpenEventSource,
      IServerParametersService serverParametersService)
      : base(logEventService, cIdMainConnectionStatusProvider)
    {
      _kycScreenOpenEventSource = kycScreenOpenEventSource;
      _depositScreenOpenEventSource = depositScreenOpenEventSource;
      _serverParametersService = serverParametersService;
      _kycScreenOpenEventSource.Raised += OnKycScreenOpened;
    }

    private void OnKycScreenOpened()
    {
      // Removing the handler before adding it keeps at most one subscription when the KYC screen
      // opens several times. Removing a handler that isn't attached does nothing.
      _depositScreenOpenEventSource.Raised -= OnDepositScreenOpened;
      _depositScreenOpenEventSource.Raised += OnDepositScreenOpened;
    }

    private void OnDepositScreenOpened()
    {
      // Unsubscribing first makes the event one-shot: the sequence KYC, KYC, deposit, deposit logs
      // a single event.
      _depositScreenOpenEventSource.Raised -= OnDepositScreenOpened;

      var eventData = new Dictionary<string, string>
      {
        { "plant", _serverParametersService.PlantId },
        { "brokerName", _serverParametersService.ImmutableSimplifiedBrokerName }
      };

      LogEvent("depositAfterKycOpened", eventData);
    }

    /// <summary>
    /// Detaches both handlers, whether or not the deposit handler is attached at this point.
    /// </summary>
    public void Dispose()
    {
      _depositScreenOpenEventSource.Raised -= OnDepositScreenOpened;
      _kycScreenOpenEventSource.Raised -= OnKycScreenOpened;
    }
  }
}
