/*
 * Exposes one TimeSpan, RangeToSplit, for range-splitting request strategies.
 */
using System;

namespace Common.Infrastructure.Server.SplitRangeRequester
{
    public interface ISplitRangeStrategy
    {
        TimeSpan RangeToSplit { get; }
    }
}
