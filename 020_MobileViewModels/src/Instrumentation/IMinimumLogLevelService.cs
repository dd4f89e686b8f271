/*
 * Holds the current minimum log level and lets callers set it. It raises a parameterless
 * invalidation event so listeners can read the level again.
 */
using System;
using Common.Infrastructure.Instrumentation.Log;

namespace Mobile.ViewModels.Instrumentation
{
    public interface IMinimumLogLevelService
    {
        event Action MinimumLogLevelInvalidated;

        LogLevelEnum MinimumLogLevel { get; }

        void SetMinimumLogLevel(LogLevelEnum logLevel);
    }
}
