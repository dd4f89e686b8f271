/*
 * Creates aggregate commands for a custom time bar aggregator. A command either covers a fresh
 * slice with a chosen new-bar flag, or a slice plus earlier refused bars to replay.
 */
using Common.Domain.ChartSource;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.ChartSource.CustomTimeBars
{
	[Export(InstanceKind.Single, typeof(IAggregateCustomTimeBarsCommandFactory))]
	public class AggregateCustomTimeBarsCommandFactory: IAggregateCustomTimeBarsCommandFactory
	{
		public IAggregateCustomTimeBarsCommand Create(ICustomTimeBarAggregator aggregator, int startIndex, int count, bool isNewBar)
		{
			return new AggregateCustomTimeBarsCommand(aggregator, startIndex, count, isNewBar, null);
		}

		public IAggregateCustomTimeBarsCommand Create(ICustomTimeBarAggregator aggregator, int startIndex, int count,
		  TrendBarsSourceData lastNotAppliedData)
		{
			// When leftovers are replayed, the new-bar flag is always false.
			return new AggregateCustomTimeBarsCommand(aggregator, startIndex, count, false, lastNotAppliedData);
		}
	}
}
