/*
 * Thin contract over the Segment API. Initialize takes the key, Identify sends properties for a
 * user id, and Track sends a named event for a user or anonymous id. Integrations are passed as a
 * single string.
 */
namespace Common.Infrastructure.Analytic.Segment.Api
{
    using System.Collections.Generic;

    using Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties;

    public interface ISegmentApiWrapper
    {
        void Identify(string userId, IEnumerable<AnalyticEventProperty> analyticEventProperties, string integrations);

        void Track(string userId, string anonymousId, string eventName, IEnumerable<AnalyticEventProperty> analyticEventProperties, string integrations);

        void Initialize(string segmentKey);
    }
}
