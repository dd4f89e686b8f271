/*
 * Higher-level analytics contract: Identify takes a plain property dictionary, Track takes a
 * NotNull internal event plus an anonymous-sending flag, and Reset takes no arguments.
 */
namespace Common.Infrastructure.Analytic.Segment
{
    using System.Collections.Generic;

    using JetBrains.Annotations;

    using Common.Infrastructure.Analytic.Events.Handlers.InternalEvents;

    public interface ISegmentService
    {
        void Initialize();

        void Identify(Dictionary<string, object> userProperties);

        void Track([NotNull] IInternalAnalyticEvent analyticEvent, bool isAnonymousEvent);

        void Reset();
    }
}
