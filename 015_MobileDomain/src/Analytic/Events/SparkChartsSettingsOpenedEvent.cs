/*
 * Immutable analytic event holding a TimePeriod string for the spark charts settings.
 */
using Common.Domain.Analytic.Events;

namespace Mobile.Domain.Analytic.Events
{
    public class SparkChartsSettingsOpenedEvent : IAnalyticEvent
    {
        public SparkChartsSettingsOpenedEvent(string timePeriod)
        {
            TimePeriod = timePeriod;
        }

        public string TimePeriod { get; }
    }
}
