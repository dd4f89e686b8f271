/*
 * Starts a named trace section and returns an IDisposable for it; IsAvailable tells whether
 * tracing is supported.
 */
using System;

namespace Common.Domain.Performance
{
	public interface IPlatformSpecificSystemTrace
    {
        IDisposable Start(string sectionName, SystemTraceLoggingMode loggingMode);

        bool IsAvailable { get; }
    }
}
