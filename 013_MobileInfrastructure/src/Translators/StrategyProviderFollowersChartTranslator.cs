/*
 * Builds a strategy provider's follower statistics from two server responses. The current count
 * adds active live and active demo followers. The all-time count is taken as is. Each chart day is
 * reduced to one total of live plus demo followers.
 */
using System.Linq;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Infrastructure.Translators
{
	[Export( InstanceKind.Single, typeof ( IStrategyProviderFollowersChartTranslator ) )]
	public class StrategyProviderFollowersChartTranslator: IStrategyProviderFollowersChartTranslator
	{
		public IStrategyProviderFollowersStatistic ToDomain( ProtoJMGetProviderFollowersStatsRes protoFollowersStatistic, ProtoJMGetFollowersChartRes protoFollowersChart )
		{
			// Checked arithmetic makes an overflowing sum throw instead of wrapping.
			var followersCount = checked( protoFollowersStatistic.ActiveLiveFollowersCount + protoFollowersStatistic.ActiveDemoFollowersCount );
			var allTimeFollowersCount = protoFollowersStatistic.AllTimeActiveFollowersCount;
			var followersChart = ToDomain( protoFollowersChart );

			return new StrategyProviderFollowersStatistic( followersCount, allTimeFollowersCount, followersChart );
		}

		private IStrategyProviderFollowersChart ToDomain( ProtoJMGetFollowersChartRes response )
		{
			// Each chart point keeps its millisecond timestamp and a combined count. For example,
			// 3 live plus 2 demo gives 5. The list is exposed read-only and keeps the server's
			// order.
			var followersChartDays = response.FollowersChart
				.Select( protoFollowersChart => new StrategyProviderFollowersChartDay( protoFollowersChart.Timestamp.GetDateTimeFromMilliseconds(), checked( protoFollowersChart.LiveFollowersCount + protoFollowersChart.DemoFollowersCount ) ) )
				.Cast<IStrategyProviderFollowersChartDay>().ToList()
				.AsReadOnly();

			return new StrategyProviderFollowerChart( followersChartDays );
		}
	}
}
