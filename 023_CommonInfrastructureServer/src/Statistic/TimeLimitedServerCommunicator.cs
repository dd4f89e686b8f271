/*
 * Throttles trade statistics requests to the server. Each SendRequest queues the request and
 * restarts the base timer. When the timer ticks, the queue is drained, only the last non-cancelled
 * request is sent, and every drained promise is completed with that one response. If all requests
 * are cancelled or the server is not ready, every promise in the batch completes with a failed
 * result.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Timers;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Statistic
{
	public class TimeLimitedServerCommunicator : TimeLimitedServerCommunicatorTimer, ITimeLimitedServerCommunicator
	{
		private readonly IServerCommunicator _serverCommunicator;
		private readonly Queue<TimeLimitedRequest> _timeLimitedRequestList = new Queue<TimeLimitedRequest>();

		public TimeLimitedServerCommunicator(IActiveStateMainThreadTimerFactory timerFactory, IServerCommunicator serverCommunicator,
			int minimumIntervalBetweenReqInSeconds)
			: base(minimumIntervalBetweenReqInSeconds, timerFactory)
		{
			_serverCommunicator = serverCommunicator;
		}

		public IPromise<TimeLimitedServerPromiseResult> SendRequest(ProtoCalculateTradeStatisticsReq statisticsReq,
			Core.Framework.Extension.Cancellation.IPublicCancellationToken cancellationToken)
		{
			var resultPromise = new Promise<TimeLimitedServerPromiseResult>(cancellationToken);
			var newRequest = new TimeLimitedRequest(cancellationToken, statisticsReq, resultPromise);
			_timeLimitedRequestList.Enqueue(newRequest);
			// The timer is recreated on every call, so each new request restarts the wait. With a
			// 1-second interval, requests at 0 s and 0.5 s lead to one send about 1.5 s in.
			CreateAndStartTimer();

			return resultPromise;
		}

		protected override void OnTimerTick()
		{
			if (!_timeLimitedRequestList.Any())
			{
				return;
			}

			var allExistRequestsArray = _timeLimitedRequestList
				.ToArray();
			// The queue is cleared before sending, so requests arriving during the send go into
			// the next batch.
			_timeLimitedRequestList.Clear();

			InternalSendRequest(allExistRequestsArray);
		}

		private void InternalSendRequest(params TimeLimitedRequest[] requests)
		{
			// Earlier requests in the batch receive the response to this one, even if they asked
			// for a different date range.
			var nearestRequest = GetNearestRequest(requests);
			if (nearestRequest != null && _serverCommunicator.IsReady)
			{
				_serverCommunicator
					.SendRequestAsPromise(nearestRequest.StatisticsReq)
					.OnSuccess(response => OnTradeStatisticsLoadSucceed(response, requests))
					.OnFailure(response => OnTradeStatisticsLoadFailed(requests));
			}
			else
			{
				OnTradeStatisticsLoadFailed(requests);
			}
		}

		#region helpers

		private static TimeLimitedRequest? GetNearestRequest(IEnumerable<TimeLimitedRequest> requests)
		{
			// Returns null when every request in the batch is cancelled.
			return requests.LastOrDefault(request => !request.CancellationToken.IsCanceled);
		}

		private static void OnTradeStatisticsLoadSucceed(IResultWithResponse response, IEnumerable<TimeLimitedRequest> requests)
		{
			var statisticsResponse = (ProtoCalculateTradeStatisticsRes)response.Response;
			var promiseResult = new TimeLimitedServerPromiseResult(true, statisticsResponse);

			foreach (var request in requests)
			{
				request.ResultPromise.RaiseCompleted(promiseResult);
			}
		}

		private static void OnTradeStatisticsLoadFailed(IEnumerable<TimeLimitedRequest> requests)
		{
			// A failed result carries a null response, so readers must check Succeed first.
			var promiseResult = new TimeLimitedServerPromiseResult(false, null);

			foreach (var request in requests)
			{
				request.ResultPromise.RaiseCompleted(promiseResult);
			}
		}

		#endregion
	}
}
