/*
 * Creates a custom time bar aggregator for a time frame period; the result is annotated as never
 * null.
 */
using Common.Domain.ChartFrames;
using JetBrains.Annotations;

namespace Common.Infrastructure.Server.ChartSource.CustomTimeBars;

public interface ICustomTimeBarAggregatorFactory
{
    [NotNull]
    ICustomTimeBarAggregator Create(TimeFramePeriod timeFramePeriod);
}
