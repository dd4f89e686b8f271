/*
 * Logs "kycStep1" with plant and broker name each time the section-filled source reports a filled
 * KYC section that is a details section. The handler subscribes in its constructor and stays
 * subscribed until Dispose.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Connection;
using Common.Domain.Parameters;
using Mobile.ViewModels.Kyc.Sections;
using Mobile.ViewModels.Kyc.Sections.Details;

namespace Mobile.Infrastructure.Analytic.CustomInAppEvents.EventHandlers
{
  public class KycScreenDetailsStepFilledCustomInAppEventHandler : CustomInAppEventHandlerBase, IDisposable
  {
    private readonly ISectionFilledEventSource _sectionFilledEventSource;
    private readonly IServerParametersService _serverParametersService;

    public KycScreenDetailsStepFilledCustomInAppEventHandler(
      ILogEventService logEventService,
      ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
      ISectionFilledEventSource sectionFilledEventSource,
      IServerParametersService serverParametersService)
      : base(logEventService, cIdMainConnectionStatusProvider)
    {
      _sectionFilledEventSource = sectionFilledEventSource;
      _serverParametersService = serverParametersService;
      _sectionFilledEventSource.SectionFilled += OnSectionFilled;
    }

    private void OnSectionFilled(IKycProfileSectionViewModel sectionViewModel)
    {
      // The source reports every filled section, so any section that isn't an
      // IDetailsSectionViewModel is ignored here, and so is null.
      if (!(sectionViewModel is IDetailsSectionViewModel))
        return;

      // LogEvent adds userId to this plant and brokerName pair before sending.
      var eventData = new Dictionary<string, string>
      {
        { "plant", _serverParametersService.PlantId },
        { "brokerName", _serverParametersService.ImmutableSimplifiedBrokerName }
      };

      LogEvent("kycStep1", eventData);
    }

    /// <summary>
    /// Detaches from the source, so the source no longer holds a reference to this handler or
    /// drives further logging.
    /// </summary>
    public void Dispose()
    {
      _sectionFilledEventSource.SectionFilled -= OnSectionFilled;
    }
  }
}
