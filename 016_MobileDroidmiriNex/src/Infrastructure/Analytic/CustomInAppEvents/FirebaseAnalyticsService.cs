/*
 * Sends named events with string parameters to Firebase Analytics and logs each event with its
 * parameters first.
 */
using System.Collections.Generic;
using Android.App;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Firebase.Analytics;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Infrastructure.Analytic.CustomInAppEvents;

namespace Mobile.Droid.miriNex.Infrastructure.Analytic.CustomInAppEvents
{
  public class FirebaseAnalyticsService : IFirebaseAnalyticsService
  {
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger("FirebaseAnalyticsService");

    private readonly FirebaseAnalytics _analytics;


    public FirebaseAnalyticsService()
    {
      _analytics = FirebaseAnalytics.GetInstance(Application.Context);
    }


    public void LogEvent(string eventName, Dictionary<string, string> data)
    {
      // Each pair formats as "[key, value]", so a dictionary {a: 1, b: 2} is logged as "[a, 1];[b,
      // 2]".
      var parametersStr = string.Join(";", data);
      _logger.Info($"Event: {eventName} Parameters: {parametersStr}");
      _analytics.LogEvent(eventName, data.ToBundle());
    }
  }
}
