/*
 * Requests a page of renko history for one symbol from the server and turns the reply into bars
 * plus a live quote, then completes as a promise. The constructor builds the request and sends it
 * at once. OnRequestCompleted sorts the reply into a connection failure, a server error, an empty
 * result or data. For data, the start price and time seed an aggregator from the factory, and
 * every translated bid is applied in order. The collected bars are then flushed without a live
 * bar, and the aggregator's live quote is returned with them.
 */
using System;
using System.Threading;
using Common.Domain.ChartFrames;
using Common.Domain.ChartSource;
using Common.Domain.Chart.ChartSource;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Time;
using Newtonsoft.Json;

namespace Common.Infrastructure.Server.ChartSource.RenkoBars
{
    public class GetRenkoBarsHistoryPromise : Promise<ChartSourceWithLiveDataPromiseResult<ChartQuote?>>
    {
        private readonly IProtoRenkoBidTranslator _protoRenkoBidTranslator;
        private readonly IRenkoBarAggregatorFactory _renkoBarAggregatorFactory;
        private readonly RenkoFramePeriod _renkoFramePeriod;
        private readonly ISymbol _symbolModel;

        [Obsolete("Use async await instead")]
        public GetRenkoBarsHistoryPromise(ISymbol symbolModel, RenkoFramePeriod renkoFramePeriod,
            DateTime endTime, int count, IServerCommunicator serverCommunicator,
            IProtoRenkoBidTranslator protoRenkoBidTranslator, 
            IRenkoBarAggregatorFactory renkoBarAggregatorFactory, CancellationToken cancellationToken)
            : base(cancellationToken)
        {
            _symbolModel = symbolModel;
            _renkoFramePeriod = renkoFramePeriod;
            _protoRenkoBidTranslator = protoRenkoBidTranslator;
            _renkoBarAggregatorFactory = renkoBarAggregatorFactory;

            // The end time is sent as milliseconds since 1970, and the brick height as the
            // period's raw value rather than as a price.
            var request = new ProtoGetRenkoReq
            {
                Count = (uint) count,
                Height = (uint) renkoFramePeriod.Value,
                SymbolId = (uint) _symbolModel.Id,
                ToTimestamp = (ulong) endTime.GetTotalMillisecondsFrom1970()
            };

            // The promise completes only from OnRequestCompleted, so nothing more happens here
            // after sending.
            serverCommunicator.SendRequestAsPromise(request, cancellationToken)
                .OnCompleted(OnRequestCompleted);
        }

        private void OnRequestCompleted(PromiseResultWithResponse response)
        {
            // An unsuccessful call, or a reply of any other type, is reported as a connection
            // error.
            if (!response.Succeed || !(response.Response is ProtoGetRenkoRes protoGetRenkoRes))
            {
                RaiseCompleted(ChartSourceWithLiveDataPromiseResult<ChartQuote?>.CreateFail(ChartSourceErrorType.ConnectionError));
                return;
            }

            // ShouldSerialize members report whether the reply carries the optional field. Only
            // the rate-limit code gets its own error type; any other code maps to Unknown.
            if (protoGetRenkoRes.ShouldSerializeErrorCode())
            {
                var error = protoGetRenkoRes.ErrorCode == "REQUEST_FREQUENCY_EXCEEDED"
                    ? ChartSourceErrorType.RequestFrequencyExceeded
                    : ChartSourceErrorType.Unknown;
                RaiseCompleted(ChartSourceWithLiveDataPromiseResult<ChartQuote?>.CreateFail(error));
                return;
            }

            // Without both a start price and a start timestamp there is nothing to seed the
            // aggregator with, so the result is an empty bar set with no live quote, counted as a
            // success.
            if (!protoGetRenkoRes.ShouldSerializeStartPrice() || !protoGetRenkoRes.ShouldSerializeStartTimestamp())
            {
                RaiseCompleted(
                    ChartSourceWithLiveDataPromiseResult<ChartQuote?>.CreateSuccess(TrendBarsSourceData.Empty, null));
                return;
            }

            var initialQuote = _protoRenkoBidTranslator.TranslateInitialQuote(protoGetRenkoRes);
            var aggregator = _renkoBarAggregatorFactory.Create(_symbolModel, _renkoFramePeriod, initialQuote);

            try
            {
                // Bids are applied in reply order, because each one moves the aggregator's price
                // band for the next.
                foreach (var protoRenkoBid in protoGetRenkoRes.Renkobid)
                {
                    var chartQuote = _protoRenkoBidTranslator.Translate(protoRenkoBid);
                    aggregator.Apply(chartQuote);
                }

                // Passing false leaves out the in-progress bar, so only completed bricks are
                // returned.
                var aggregateResult = aggregator.Flush(false);
                RaiseCompleted(ChartSourceWithLiveDataPromiseResult<ChartQuote?>.CreateSuccess(aggregateResult.Result,
                    aggregator.GetLiveQuote()));
            }
            catch (OverflowException)
            {
                // The aggregator throws OverflowException when one bid would create more bricks
                // than its per-quote limit; that case is reported as a connection error instead of
                // returning the data.
                RaiseCompleted(ChartSourceWithLiveDataPromiseResult<ChartQuote?>.CreateFail(ChartSourceErrorType.ConnectionError));
            }
        }

    }
}
