/*
 * Builds aggregated statistics for a follower and notifies subscribers when that follower's trader
 * executes trades. GetStatisticAsync waits for the time service and loads two things: trade
 * statistics from a start date up to the service's future time, and the initial balance. It passes
 * both to the calculator. Callbacks are kept in a dictionary keyed by plant id and trader login. A
 * trading execution event from the copy communicator runs every callback stored under its key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Communicators;
using Common.Domain.Connection.Repositories;
using Common.Domain.Extensions;
using Common.Domain.Statistic;
using Common.Domain.Time;
using Common.Infrastructure.Server.Statistic;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Disposables;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Core.Framework.Extension.Time;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.Followers;
using Mobile.Infrastructure.Copy.Followers.Equity;

namespace Mobile.Infrastructure.Repositories.Copy.Followers.Statistic
{
	[Export(InstanceKind.Single, "Copy", typeof(IFollowerStatisticRepository))]
	public class FollowerStatisticRepository : IFollowerStatisticRepository, IDisposable
	{
	    /// <summary>
	    /// Each list starts with one callback and is not removed when emptied; a later subscription
	    /// for the same key reuses it.
	    /// </summary>
	    private readonly IDictionary<PlantTraderLoginKey, List<Action>> _updatesCallbacks = new Dictionary<PlantTraderLoginKey, List<Action>>();
	    private readonly IFollowerStatisticLoader _loader;
	    private readonly ISymbolDayStatisticCalculator _symbolDayStatisticCalculator;
	    private readonly ITimeService _timeService;

		private readonly IDisposable _tradingExecutionEventSubscription;

		public FollowerStatisticRepository(IFollowerStatisticLoader followerStatisticLoader, ISymbolDayStatisticCalculator symbolDayStatisticCalculator, ITimeService timeService, ICopyCommunicator copyCommunicator)
		{
		    _loader = followerStatisticLoader;
		    _symbolDayStatisticCalculator = symbolDayStatisticCalculator;
		    _timeService = timeService;

			_tradingExecutionEventSubscription = copyCommunicator.RegisterCallback<ProtoJMTradingExecutionEvent>(TradingExecutionEventReceived);
		}

		public async Task<IAggregatedSymbolDayStatistic> GetStatisticAsync(IFollower follower, DateTime fromDate, IPublicCancellationToken cancellationToken)
		{
			await _timeService.ReadyAsync(cancellationToken);
			var futureNow = _timeService.Future.NotNull();

			// The period is built from fromDate before the correction below, so only the loader
			// receives the corrected date.
			var period = new Period(fromDate, futureNow);

            fromDate = UnixTimeFormatHelper.CorrectMinMaxUnixDateTime(fromDate);

            var statistic = (await _loader.LoadTradeStatisticAsync(follower, fromDate, futureNow, cancellationToken)).ToArray();

			// A failed balance load becomes 0 here.
			var initialBalance = (await _loader.LoadInitialBalanceAsync(follower, cancellationToken)).GetValueOrDefault();

			return _symbolDayStatisticCalculator.GetCalculateStatistics(statistic.ToArray(), initialBalance, period);
		}

		public IDisposable SubscribeToStatisticsUpdates(IFollower follower, Action callback)
		{
            var key = new PlantTraderLoginKey(follower.PlantId, follower.TraderLogin);
			List<Action> callbacks;
			if (_updatesCallbacks.TryGetValue(key, out callbacks))
			{
				// The same callback is stored once per key, so disposing either of two handles for
				// it removes it.
				if (!callbacks.Contains(callback))
				{
					callbacks.Add(callback);
				}
			}
			else
			{
                _updatesCallbacks[key] = new List<Action> { callback };
			}

			var disposable = new DisposableObject();
			// The handle removes only this callback, looking the key's list up again at dispose
			// time.
			disposable.WhenDisposed(() =>
				{
					if (_updatesCallbacks.TryGetValue(key, out callbacks))
					{
						callbacks.Remove(callback);
					}
				});
			return disposable;
		}

        private void TradingExecutionEventReceived(ProtoJMTradingExecutionEvent tradingExecutionEvent, string cmdId)
		{
			ThreadAssert.IsMain();

			// Events with a positive StrategyProviderId are ignored; only zero or negative ids
			// reach the callbacks.
			if (tradingExecutionEvent.StrategyProviderId > 0)
				return;
            
			var key = new PlantTraderLoginKey(tradingExecutionEvent.PlantId, tradingExecutionEvent.TraderLogin);
			List<Action> callbacks;
			if (_updatesCallbacks.TryGetValue(key, out callbacks))
            {
				// Callbacks run synchronously on the main thread, in subscription order.
				callbacks.ForEach(callback => callback());
			}
		}

		public void Dispose()
		{
			_tradingExecutionEventSubscription.Dispose();
		}
	}
}
