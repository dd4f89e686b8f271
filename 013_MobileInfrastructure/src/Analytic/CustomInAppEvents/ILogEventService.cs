/*
 * Contract for logging a named event with a string-to-string data dictionary.
 */
using System.Collections.Generic;

namespace Mobile.Infrastructure.Analytic.CustomInAppEvents
{
  public interface ILogEventService
  {
    void LogEvent(string eventName, Dictionary<string, string> data);
  }
}
