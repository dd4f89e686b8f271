/*
 * Logs "kycStep2" with plant and broker name each time the section-filled source reports a filled
 * questionnaire section. The handler subscribes on construction and stays subscribed until
 * Dispose.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Connection;
using Common.Domain.Parameters;
using Mobile.ViewModels.Kyc.Sections;
using Mobile.ViewModels.Kyc.Sections.Questionnaire;

namespace Mobile.Infrastructure.Analytic.CustomInAppEvents.EventHandlers
{
  public class KycScreenQuestionnaireStepFilledCustomInAppEventHandler : CustomInAppEventHandlerBase, IDisposable
  {
    private readonly ISectionFilledEventSource _sectionFilledEventSource;
    private readonly IServerParametersService _serverParametersService;

    public KycScreenQuestionnaireStepFilledCustomInAppEventHandler(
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
      // Every filled section arrives here. Only an IQuestionnaireSectionViewModel passes, and null
      // or any other section is ignored.
      if (!(sectionViewModel is IQuestionnaireSectionViewModel))
        return;

      // This is the same plant and brokerName pair the other KYC handlers send, and LogEvent then
      // adds userId.
      var eventData = new Dictionary<string, string>
      {
        { "plant", _serverParametersService.PlantId },
        { "brokerName", _serverParametersService.ImmutableSimplifiedBrokerName }
      };

      LogEvent("kycStep2", eventData);
    }

    /// <summary>
    /// Detaches from the shared source, so the source no longer references this handler.
    /// </summary>
    public void Dispose()
    {
      _sectionFilledEventSource.SectionFilled -= OnSectionFilled;
    }
  }
}
