/*
 * Creates a new CustomTimeBarAggregator for the given time frame on each call, so every caller
 * gets its own aggregation state.
 */
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.ChartSource.CustomTimeBars
{
    [Export(InstanceKind.Single, typeof(ICustomTimeBarAggregatorFactory))]
    public class CustomTimeBarAggregatorFactory : ICustomTimeBarAggregatorFactory
    {
        public ICustomTimeBarAggregator Create(Domain.ChartFrames.TimeFramePeriod timeFramePeriod)
        {
            return new CustomTimeBarAggregator(timeFramePeriod);
        }
    }
}
