/*
 * Holds one queued statistics request together with the caller's cancellation token and the
 * promise returned to the caller. TimeLimitedServerCommunicator queues these and completes each
 * promise in a batch.
 */
using Common.Domain.Promises;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Cancellation;

namespace Common.Infrastructure.Server.Statistic
{
	public class TimeLimitedRequest
	{
		/// <summary>
		/// Checked at send time; a cancelled request is never the one sent.
		/// </summary>
		internal IPublicCancellationToken CancellationToken { get; }
		internal ProtoCalculateTradeStatisticsReq StatisticsReq { get; }
		internal Promise<TimeLimitedServerPromiseResult> ResultPromise { get; }

		public TimeLimitedRequest(IPublicCancellationToken cancellationToken, ProtoCalculateTradeStatisticsReq statisticsReq,
			Promise<TimeLimitedServerPromiseResult> resultPromise)
		{
			CancellationToken = cancellationToken;
			StatisticsReq = statisticsReq;
			ResultPromise = resultPromise;
		}
	}
}
