using System;
using Common.Domain.ChartSource;
using Common.Domain.Chart.ChartSource;
using Common.Domain.Connection.Promises;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.ChartSource.TickBars
{
    public partial class GetTickBarsHistoryPromise
    {
        /// <summary>
        /// A bar without its own volume counts the period's number of ticks. A failed request
        /// completes the promise as failed; a frequency limit is told apart from other errors.
        /// </summary>
        private void OnHistoryReceived(PromiseResultWithResponse result)
        {
            if (!result.Succeed || !(result.Response is ProtoGetTickbarsRes response))
            {
                var errorType = result.Error?.ErrorCode == nameof(ProtoCSErrorCode.REQUEST_FREQUENCY_EXCEEDED)
                    ? ChartSourceErrorType.RequestFrequencyExceeded
                    : ChartSourceErrorType.Unknown;
                RaiseCompleted(ChartSourcePromiseResult.CreateFailed(errorType));
                return;
            }

            var loadedData = new TrendBarsSourceData(response.Tickbar.Count);
            foreach (var protoTickbar in response.Tickbar)
            {
                loadedData.Add(_protoTickBarTranslator.Translate(protoTickbar, _symbolModel.DigitsInfo.Digits,
                    checked((uint)_protoPeriod), DateTime.MinValue));
            }

            RaiseCompleted(ChartSourcePromiseResult.CreateSuccess(loadedData));
        }
    }
}
