/*
 * Requests a block of range bars from the server that ends at a given time, and completes itself
 * with translated history bars plus an optional live bar. The constructor builds the protobuf
 * request once. Begin sends that request through the server communicator and returns this promise
 * straight away; completion happens later in the success or failure callback. On success, server
 * error codes become failure types and a missing or empty bar list gives empty data. Otherwise the
 * last bar may be split off as the live bar, and the rest are translated in server order.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Common.Connection.Translators;
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartFrames;
using Common.Domain.ChartSource;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.TrendBars;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Server.ChartSource.RangeBars
{
    public class GetRangeBarsHistoryPromise : Promise<ChartSourceWithLiveDataPromiseResult<TrendBar>>, IExecutablePromise<ChartSourceWithLiveDataPromiseResult<TrendBar>>
    {
        private readonly bool _alwaysTakeLastBarAsLive;
        private readonly ProtoGetRangebarReq _protoGetRangeReq;
        private readonly IProtoRangeBarTranslator _protoRangeBarTranslator;
        private readonly IServerCommunicator _serverCommunicator;
        private readonly ISymbol _symbolModel;

        [Obsolete("Use async await instead")]
        public GetRangeBarsHistoryPromise(ISymbol symbolModel, RangeFramePeriod rangeFramePeriod, DateTime endTime, int barsCount, IServerCommunicator serverCommunicator, IProtoRangeBarTranslator protoRangeBarTranslator, CancellationToken cancellationToken,
            bool alwaysTakeLastBarAsLive)
            : base(cancellationToken)
        {
            _symbolModel = symbolModel;
            _serverCommunicator = serverCommunicator;
            _protoRangeBarTranslator = protoRangeBarTranslator;
            _alwaysTakeLastBarAsLive = alwaysTakeLastBarAsLive;
            // Built once here, so each Begin call on this instance sends the same symbol, height,
            // count and end timestamp.
            _protoGetRangeReq = new ProtoGetRangebarReq
            {
                Count = (uint)barsCount,
                Height = (uint)rangeFramePeriod.Value,
                SymbolId = (uint)_symbolModel.Id,
                ToTimestamp = (ulong)endTime.GetTotalMillisecondsFrom1970()
            };
        }

        public IPromise<ChartSourceWithLiveDataPromiseResult<TrendBar>> Begin()
        {
            // Any transport-level failure is reported as OriginRestriction, whatever its cause;
            // server-side error codes are handled separately in OnRequestSucceeded.
            _serverCommunicator.SendRequestAsPromise(_protoGetRangeReq, CancellationToken).OnSuccess(OnRequestSucceeded)
                .OnFailure(result => RaiseCompleted(ChartSourceWithLiveDataPromiseResult<TrendBar>.CreateFail(ChartSourceErrorType.OriginRestriction)));

            return this;
        }

        private void OnRequestSucceeded(PromiseResultWithResponse response)
        {
            var protoGetRangebarRes = (ProtoGetRangebarRes)response.Response;

            // ShouldSerializeErrorCode reports whether the optional error code field is set. Only
            // the exact code REQUEST_FREQUENCY_EXCEEDED gets its own error type; every other code
            // becomes Unknown.
            if (protoGetRangebarRes.ShouldSerializeErrorCode())
            {
                var errorType = protoGetRangebarRes.ErrorCode == "REQUEST_FREQUENCY_EXCEEDED" ? ChartSourceErrorType.RequestFrequencyExceeded : ChartSourceErrorType.Unknown;
                RaiseCompleted(ChartSourceWithLiveDataPromiseResult<TrendBar>.CreateFail(errorType));
                return;
            }

            var protoRangebar = protoGetRangebarRes.Rangebar;
            // A null or empty bar list is a success with empty data and no live bar, not a
            // failure. It also protects TryGetLiveBar, which indexes the last element.
            if (protoRangebar == null || protoRangebar.Count == 0)
            {
                RaiseCompleted(ChartSourceWithLiveDataPromiseResult<TrendBar>.CreateSuccess(TrendBarsSourceData.Empty, null));
                return;
            }

            // Example: the server returns 5 bars and the last one counts as live, so dataCount is
            // 4. Bars 0 to 3 become history and bar 4 is the live bar. Otherwise all 5 are history
            // and liveBar stays null.
            var dataCount = TryGetLiveBar(protoRangebar, out var liveBar) ? protoRangebar.Count - 1 : protoRangebar.Count;
            var loadedData = new TrendBarsSourceData(dataCount);

            for (var i = 0; i < dataCount; i++)
            {
                var trendBar = _protoRangeBarTranslator.Translate(protoRangebar[i], _symbolModel.DigitsInfo.Digits);
                loadedData.Add(trendBar);
            }

            RaiseCompleted(ChartSourceWithLiveDataPromiseResult<TrendBar>.CreateSuccess(loadedData, liveBar));
        }

        /// <summary>
        /// Precondition: protoBars is not empty. The last bar is treated as live when it has no
        /// close field set, or whenever _alwaysTakeLastBarAsLive is true.
        /// </summary>
        private bool TryGetLiveBar(IList<ProtoRangebar> protoBars, out TrendBar liveBar)
        {
            liveBar = null;
            const int lastBarIndex = -1;
            var rangeBarsCount = protoBars.Count;
            var lastBar = protoBars[rangeBarsCount + lastBarIndex];

            // A set close means the bar is finished. Unless the flag forces it, that bar stays in
            // the history list.
            if (!_alwaysTakeLastBarAsLive && lastBar.ShouldSerializeClose())
            {
                return false;
            }

            liveBar = _protoRangeBarTranslator.Translate(lastBar, _symbolModel.DigitsInfo.Digits);
            return true;
        }
    }
}
