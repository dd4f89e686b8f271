/*
 * Fetches historical trend bars for one symbol and time frame from the server and completes with
 * them as an array. Begin fails at once with an empty result when the communicator is not ready.
 * Otherwise it sends a request with the range in Unix milliseconds, registers the request's client
 * message id with the hanging-request tracker and subscribes to its completion. The completion
 * handler unsubscribes, reports the id as completed, drops some bars and raises the result: those
 * with a non-positive low, those whose close overflows, and those whose open time falls outside
 * the requested range. Cancelling before a response removes the subscription, so the handler no
 * longer runs.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Account;
using Common.Domain.TrendBars;
using Common.Infrastructure.Server.Services;
using Common.Infrastructure.Server.Trendbars;
using Common.Infrastructure.Server.Trendbars.Translators;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Server.Repositories.TrendBars
{
    public class GetHistoricalTrendBarsFromServerPromise : ExecutablePromiseBase<HistoricalTrendBarsPromiseResult>, IGetHistoricalDataFromServerPromise<HistoricalTrendBarsPromiseResult>
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("GetHistoricalTrendBarsFromServerPromise");
        private readonly ICommunicator _communicator;
        private readonly DateTime _fromTimestamp;
        private readonly IHangingTrendbarRequestsTrackingService _hangingTrendbarRequestsTrackingService;
        private readonly int _symbolDigits;
        private readonly long _symbolId;
        private readonly string _symbolName;
        private readonly TimeFrame _timeFrame;
        private readonly DateTime _toTimestamp;
        private readonly ITradingAccountInfo _trader;
        private readonly IProtoTrendBarTranslator _translator;
        /// <summary>
        /// Null until Begin sends the request; the cancel and completion paths both check it before
        /// unsubscribing.
        /// </summary>
        private IServerRequest _serverRequest;

        public GetHistoricalTrendBarsFromServerPromise(ITradingAccountInfo trader, ISymbol symbol, TimeFrame timeFrame, DateTime fromTimestamp, DateTime toTimestamp,
            ICommunicator communicator, IProtoTrendBarTranslator translator, IHangingTrendbarRequestsTrackingService hangingTrendbarRequestsTrackingService, CancellationToken cancellationToken) :
            base(cancellationToken)
        {
            _symbolId = symbol.Id;
            _symbolDigits = symbol.DigitsInfo.Digits;
            _symbolName = symbol.Name;
            _trader = trader;
            _timeFrame = timeFrame;
            _fromTimestamp = fromTimestamp;
            _toTimestamp = toTimestamp;
            _communicator = communicator;
            _translator = translator;
            _hangingTrendbarRequestsTrackingService = hangingTrendbarRequestsTrackingService;
        }

        public override IPromise<HistoricalTrendBarsPromiseResult> Begin()
        {
            if (!_communicator.IsReady)
            {
                // Completes synchronously with a failed, empty result and sends nothing to the
                // server.
                RaiseCompleted(new HistoricalTrendBarsPromiseResult(false, new TrendBar[0]));
                return this;
            }

            // Timestamps before the Unix epoch become 0, so neither bound sent to the server is
            // negative.
            var fromDateTimeInMilliseconds = GetMilliseconds(_fromTimestamp);
            var toDateTimeInMilliseconds = GetMilliseconds(_toTimestamp);

            // An inverted range is only logged; the request below is still built and sent with
            // these values.
            if (fromDateTimeInMilliseconds > toDateTimeInMilliseconds)
            {
                _logger.Info($"fromDateTimeInMilliseconds: {fromDateTimeInMilliseconds}, toDateTimeInMilliseconds: {toDateTimeInMilliseconds}");
                _logger.Info(Environment.StackTrace);
                _logger.Error("XT-10108 Invalid dates for the request");
            }

            var protoRequest = new ProtoGetTrendbarsReq
            {
                SymbolId = _symbolId,
                Period = _timeFrame.ToProtoTrendbarPeriod(),
                FromTimestamp = fromDateTimeInMilliseconds,
                ToTimestamp = toDateTimeInMilliseconds
            };

            _serverRequest = _communicator.SendRequest(protoRequest);
            // The tracker gets the same symbol id and client message id here and in
            // OnServerRequestComplete, pairing each start with its completion.
            _hangingTrendbarRequestsTrackingService.OnRequestedStarted(_symbolId, _serverRequest.ClientMessageId);

            _serverRequest.Complete += OnServerRequestComplete;

            return this;
        }

        /// <summary>
        /// Detaching the handler keeps a response that arrives after cancellation from raising a
        /// result.
        /// </summary>
        protected override void OnCancelled()
        {
            if (_serverRequest != null)
            {
                _serverRequest.Complete -= OnServerRequestComplete;
            }

            base.OnCancelled();
        }

        private void OnServerRequestComplete(OperationResultArgs result)
        {
            if (_serverRequest != null)
            {
                _serverRequest.Complete -= OnServerRequestComplete;
                _hangingTrendbarRequestsTrackingService.OnRequestCompleted(_symbolId, _serverRequest.ClientMessageId);
            }

            // A failed call, or a response of any type other than ProtoGetTrendbarsRes, yields a
            // failed, empty result.
            if (!result.Succeed || !(result.Response is ProtoGetTrendbarsRes getTrendbarsRes))
            {
                RaiseCompleted(new HistoricalTrendBarsPromiseResult(false, new TrendBar[0]));
                return;
            }

            // Capacity is the received count; the filtering below can only leave fewer bars.
            var trendbars = new List<TrendBar>(getTrendbarsRes.Trendbar.Count);

            foreach (var protoTrendbar in getTrendbarsRes.Trendbar)
            {
                if (!IsValidBar(protoTrendbar))
                {
                    continue;
                }

                try
                {
                    // Close is rebuilt from the low plus its delta: Low 112340 and DeltaClose 25
                    // give 112365. The checked sum throws OverflowException if it exceeds
                    // ulong.MaxValue, and then only this bar is skipped.
                    var closePrice = checked((ulong)protoTrendbar.Low + protoTrendbar.DeltaClose);
                    var trendbar = _translator.Translate(protoTrendbar, _symbolDigits, closePrice);
                    if (HasValidOpenTime(trendbar))
                    {
                        trendbars.Add(trendbar);
                    }
                }
                catch (OverflowException)
                {
                    // Logs the raw fields of the rejected bar for diagnosis; the loop then goes on
                    // with the next bar.
                    _logger.Warn($"RequestId: {_serverRequest?.ClientMessageId}");
                    _logger.Warn($"SymbolId: {_symbolId}");
                    _logger.Warn($"Volume: {protoTrendbar.Volume}");
                    _logger.Warn($"Period: {getTrendbarsRes.Period}");
                    _logger.Warn($"Low: {protoTrendbar.Low}");
                    _logger.Warn($"DeltaOpen: {protoTrendbar.DeltaOpen}");
                    _logger.Warn($"DeltaClose: {protoTrendbar.DeltaClose}");
                    _logger.Warn($"DeltaHigh: {protoTrendbar.DeltaHigh}");
                    _logger.Warn($"UtcTimestampInMinutes: {protoTrendbar.UtcTimestampInMinutes}");
                    _logger.Warn($"UtcTimestamp: {UnixTimeFormatHelper.GetDateTimeFromMinutes(protoTrendbar.UtcTimestampInMinutes)}");
                    _logger.Error($"Invalid historical bar detected:[{_trader.Login}], [{_symbolName}], [{getTrendbarsRes.Period}]");
                }
            }

            // result.Succeed is true on this path, so even a list emptied by filtering counts as
            // success.
            RaiseCompleted(new HistoricalTrendBarsPromiseResult(result.Succeed, trendbars.ToArray()));
        }

        /// <summary>
        /// Bounds are inclusive: a bar opening exactly at _fromTimestamp or _toTimestamp is kept,
        /// while any other bar outside them is logged and dropped.
        /// </summary>
        private bool HasValidOpenTime(TrendBar trendbar)
        {
            var valid = trendbar.OpenDateTime.DateTime >= _fromTimestamp && trendbar.OpenDateTime.DateTime <= _toTimestamp;

            if (!valid)
            {
                _logger.Info($"Received trend bar with wrong open time from server: {trendbar}, " + $"requested bars for range: {_fromTimestamp} - {_toTimestamp}");
                _logger.Info("CA-4084: Trend bar open time is out of range");
            }

            return valid;
        }

        /// <summary>
        /// Bars with a low of 0 or below are skipped silently; this also keeps the ulong cast in
        /// the close computation from seeing a negative low.
        /// </summary>
        private static bool IsValidBar(ProtoTrendbar protoTrendbar) => protoTrendbar.Low > 0;
        private static long GetMilliseconds(DateTime timestamp)
        {
            var milliseconds = timestamp.GetTotalMillisecondsFrom1970();
            // A timestamp before the Unix epoch gives negative milliseconds, which are clamped to
            // 0.
            return milliseconds < 0 ? 0 : milliseconds;
        }
    }
}
