/*
 * Contract for logging a named Firebase Analytics event with string key-value data.
 */
using System.Collections.Generic;

namespace Mobile.Infrastructure.Analytic.CustomInAppEvents
{
  public interface IFirebaseAnalyticsService
  {
    void LogEvent(
      string eventName,
      Dictionary<string, string> data);
  }
}
