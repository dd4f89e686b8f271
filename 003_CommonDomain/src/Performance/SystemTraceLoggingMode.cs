/*
 * Flag values for which ends of a trace to log; All combines LogStart and LogEnd into 3.
 */
using System;

namespace Common.Domain.Performance
{
    [Flags]
    public enum SystemTraceLoggingMode
    {
        None = 0,

        LogStart = 1,

        LogEnd = 2,

        All = LogStart | LogEnd
    }
}
