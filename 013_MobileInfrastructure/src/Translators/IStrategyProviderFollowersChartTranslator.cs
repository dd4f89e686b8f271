/*
 * Declares merging two protobuf responses, provider follower statistics and the followers chart,
 * into one domain IStrategyProviderFollowersStatistic.
 */
using Core.Connection.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Infrastructure.Translators
{
	public interface IStrategyProviderFollowersChartTranslator
	{
		IStrategyProviderFollowersStatistic ToDomain(ProtoJMGetProviderFollowersStatsRes protoFollowersStatistic, ProtoJMGetFollowersChartRes protoFollowersChart);
	}
}
