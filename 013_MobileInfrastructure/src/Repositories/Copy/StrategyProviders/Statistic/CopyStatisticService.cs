/*
 * Fetches copy-trading statistics for a strategy provider through the copy communicator as
 * protobuf request and response pairs, and hands the responses to translators. The followers
 * service waits for the communicator, sends a stats request and a chart request at the same time,
 * and builds a domain object only when both succeed. The loader sends one request per call: trade
 * statistics, initial balance, or subscribing and unsubscribing to execution events. It awaits the
 * communicator's readiness before each request.
 */
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Connection.Tasks;
using Common.Domain.Extensions;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Time;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Statistic;
using Mobile.Infrastructure.Translators;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders.Statistic
{
  [Export(InstanceKind.Single, typeof(IStrategyProviderFollowersStatisticService))]
  public class StrategyProviderFollowersStatisticService : IStrategyProviderFollowersStatisticService
  {
    private readonly ICopyCommunicator _copyCommunicator;
    private readonly Common.Domain.Time.ITimeService _timeService;
    private readonly IStrategyProviderFollowersChartTranslator _translator;

    public StrategyProviderFollowersStatisticService(ICopyCommunicator copyCommunicator,
                                                     Common.Domain.Time.ITimeService timeService,
                                                     IStrategyProviderFollowersChartTranslator translator)
    {
      _copyCommunicator = copyCommunicator;
      _timeService = timeService;
      _translator = translator;
    }

    public async Task<IStrategyProviderFollowersStatistic> GetFollowersStatisticAsync(long strategyProviderId,
                                                                                      IPublicCancellationToken publicCancellationToken)
    {
      await _copyCommunicator.ReadyAsync(publicCancellationToken);

      // Both tasks are started before either is awaited, so the two requests run at the same time.
      // Task.WhenAll then guarantees that the .Result reads below complete without blocking.
      var getFollowersStatisticTask = GetFollowersStatistic(strategyProviderId, publicCancellationToken);
      var getFollowersChartTask = GetFollowersChart(strategyProviderId, publicCancellationToken);
      await Task.WhenAll(getFollowersStatisticTask, getFollowersChartTask);

      var getSpMarginStatisticProtoRes = getFollowersStatisticTask.Result;
      var getSpMarginChartProtoRes = getFollowersChartTask.Result;
      // A failed request, or a chart that was skipped, shows up here as null. Any null makes the
      // whole result null rather than a partial statistic.
      if (getSpMarginStatisticProtoRes == null || getSpMarginChartProtoRes == null)
        return null;

      return _translator.ToDomain(getSpMarginStatisticProtoRes, getSpMarginChartProtoRes);
    }

    private async Task<ProtoJMGetProviderFollowersStatsRes> GetFollowersStatistic(long strategyProviderId,
                                                                                  IPublicCancellationToken publicCancellationToken)
    {
      var getStrategyProviderSpMarginStatisticProtoReq = new ProtoJMGetProviderFollowersStatsReq
      {
        StrategyProviderId = strategyProviderId
      };

      var result = await _copyCommunicator.SendRequestAsTask<ProtoJMGetProviderFollowersStatsRes>(getStrategyProviderSpMarginStatisticProtoReq,
                                                                                                  publicCancellationToken);
      // A failed send is mapped to null, which the public method treats as no statistic at all.
      return result.Succeed ? result.Response : null;
    }

    private async Task<ProtoJMGetFollowersChartRes> GetFollowersChart(long strategyProviderId,
                                                                      IPublicCancellationToken publicCancellationToken)
    {
      // The chart window is computed from server time, so the method waits for the time service
      // first. If no server time is known, the chart is skipped and the caller ends up returning
      // null.
      await _timeService.ReadyAsync(publicCancellationToken);
      if (!_timeService.ServerUtcNow.HasValue)
        return null;

      var serverUtcNow = _timeService.ServerUtcNow.Value;
      var getFollowersChartReq = CreateGetFollowersChartRequest(strategyProviderId, serverUtcNow);

      var result = await _copyCommunicator.SendRequestAsTask<ProtoJMGetFollowersChartRes>(getFollowersChartReq,
                                                                                          publicCancellationToken);
      return result.Succeed ? result.Response : null;
    }

    /// <summary>
    /// The window ends at server now, and its start is built by moving back two calendar months and
    /// then applying TruncateToMonth. Both ends are sent as Unix milliseconds. For example, 15
    /// March moves back to 15 January before the truncation.
    /// </summary>
    private static ProtoJMGetFollowersChartReq CreateGetFollowersChartRequest(long strategyProviderId, System.DateTime serverUtcNow)
    {
      var fromTimestamp = UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(serverUtcNow.AddMonths(-2).TruncateToMonth());
      var toTimestamp = UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(serverUtcNow);
      return new ProtoJMGetFollowersChartReq
      {
        StrategyProviderId = strategyProviderId,
        FromTimestamp = fromTimestamp,
        ToTimestamp = toTimestamp
      };
    }
  }

  [Export(InstanceKind.Single, "Copy", typeof(IStrategyProviderStatisticLoader))]
  public class StrategyProviderStatisticLoader : IStrategyProviderStatisticLoader
  {
    /// <summary>
    /// One shared zero-length array is returned whenever a request fails, so callers get an empty
    /// sequence instead of null. Being empty, it holds nothing that a caller could change.
    /// </summary>
    private static readonly Common.Infrastructure.Server.Statistic.ISymbolDayStatistic[] _emptyStatisticsList = new Common.Infrastructure.Server.Statistic.ISymbolDayStatistic[0];

    private readonly ICopyCommunicator _copyCommunicator;
    private readonly ICopyStatisticTranslator _translator;

    public StrategyProviderStatisticLoader(ICopyCommunicator copyCommunicator, ICopyStatisticTranslator translator)
    {
      _copyCommunicator = copyCommunicator;
      _translator = translator;
    }

    /// <summary>
    /// The from and to values are sent as Unix milliseconds with no check on their order. The
    /// returned sequence is a deferred Select, so the translator runs only when the caller
    /// enumerates it, and runs again on every enumeration.
    /// </summary>
    public async Task<System.Collections.Generic.IEnumerable<Common.Infrastructure.Server.Statistic.ISymbolDayStatistic>> LoadTradeStatisticAsync(IStrategyProvider strategyProvider, System.DateTime from,
                                                                                                                                                 System.DateTime to, IPublicCancellationToken cancellationToken)
    {
      await _copyCommunicator.ReadyAsync(cancellationToken);

      var statisticsReq = new ProtoJMProviderStatisticsReq
      {
        StrategyProviderId = strategyProvider.Id,
        FromDate = UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(from),
        ToDate = UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(to)
      };

      var statisticsRes = await _copyCommunicator.SendRequestAsTask<ProtoJMProviderStatisticsRes>(statisticsReq, cancellationToken);
      if (!statisticsRes.Succeed)
        return _emptyStatisticsList;

      return statisticsRes.Response.Statistic.Select(protoJMTraderStatistics => _translator.Translate(protoJMTraderStatistics));
    }

    public async Task<decimal?> LoadInitialBalanceAsync(IStrategyProvider strategyProvider, IPublicCancellationToken cancellationToken)
    {
      await _copyCommunicator.ReadyAsync(cancellationToken);

      var initialBalanceReq = new ProtoJMGetStrategyInitialBalanceReq
      {
        StrategyProviderId = strategyProvider.Id
      };

      var initialBalanceRes = await _copyCommunicator.SendRequestAsTask<ProtoJMGetStrategyInitialBalanceRes>(initialBalanceReq, cancellationToken);
      // The balance is converted with ToMoneyWithPrecision, using the response itself for the
      // precision. A failed request yields null rather than zero, so callers can tell a missing
      // value from a zero balance.
      return initialBalanceRes.Succeed ? initialBalanceRes.Response.ToMoneyWithPrecision(initialBalanceRes.Response.Balance) : default(decimal?);
    }

    public async Task SubscribeToExecutionEventsAsync(long strategyProviderId, IPublicCancellationToken cancellationToken)
    {
      await _copyCommunicator.ReadyAsync(cancellationToken);

      var request = new ProtoJMSubscribeProviderExecutionEventsReq
      {
        StrategyProviderId = strategyProviderId,
      };

      // The response is awaited but not inspected, so a failed subscribe completes the same way as
      // a successful one.
      await _copyCommunicator.SendRequestAsTask<ProtoJMSubscribeProviderExecutionEventsRes>(request, cancellationToken);
    }

    public async Task UnsubscribeFromExecutionEventsAsync(long strategyProviderId, IPublicCancellationToken cancellationToken)
    {
      await _copyCommunicator.ReadyAsync(cancellationToken);

      var request = new ProtoJMUnsubscribeProviderExecutionEventsReq
      {
        StrategyProviderId = strategyProviderId,
      };

      // As with subscribing, the outcome is not checked or reported to the caller.
      await _copyCommunicator.SendRequestAsTask<ProtoJMUnsubscribeProviderExecutionEventsRes>(request, cancellationToken);
    }
  }
}
