/*
 * Promise result carrying a success flag and the statistics response; the response is null when
 * the request failed.
 */
using Common.Domain.Promises;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Statistic
{
	public class TimeLimitedServerPromiseResult : PromiseResult
	{
		public ProtoCalculateTradeStatisticsRes StatisticsRes { get; }

		public TimeLimitedServerPromiseResult(bool succeed, ProtoCalculateTradeStatisticsRes statisticsRes) : base(succeed)
		{
			StatisticsRes = statisticsRes;
		}
	}
}
