/*
 * Forwards each custom in-app event to Firebase Analytics, Facebook App Events, or both, depending
 * on the build configuration's two send flags.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Mobile.ViewModels.Services;

namespace Mobile.Infrastructure.Analytic.CustomInAppEvents
{
  [Export(InstanceKind.Single, typeof(ILogEventService))]
  public class LogEventService : ILogEventService
  {
    private readonly IBuildConfiguration _buildConfiguration;
    private readonly IFacebookAppEventsLogger _facebookAppEventsLogger;
    private readonly IFirebaseAnalyticsService _firebaseAnalyticsService;

    public LogEventService(IBuildConfiguration buildConfiguration, IFirebaseAnalyticsService firebaseAnalyticsService, IFacebookAppEventsLogger facebookAppEventsLogger)
    {
      _buildConfiguration = buildConfiguration;

      // With both flags off there is nowhere to send events, so resolving this service throws an
      // exception instead of creating an instance that does nothing.
      if (!_buildConfiguration.SendFirebaseAnalytics && !_buildConfiguration.SendFacebookAnalytics)
        throw new InvalidOperationException($"{GetType().FullName} cannot be resolved!");

      _firebaseAnalyticsService = firebaseAnalyticsService;
      _facebookAppEventsLogger = facebookAppEventsLogger;
    }

    public void LogEvent(string eventName, Dictionary<string, string> data)
    {
      // The flags are checked again on every call, and the same dictionary is passed to both
      // loggers.
      if (_buildConfiguration.SendFirebaseAnalytics)
        _firebaseAnalyticsService.LogEvent(eventName, data);

      if (_buildConfiguration.SendFacebookAnalytics)
        _facebookAppEventsLogger.LogEvent(eventName, data);
    }
  }
}
