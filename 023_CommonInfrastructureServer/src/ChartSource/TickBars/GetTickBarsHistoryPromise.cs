/*
 * Requests up to a given number of tick bars for one symbol and tick period that end at a given
 * time, and completes through OnHistoryReceived when the server's reply promise completes. The
 * request is sent from the constructor, so creating the object starts the network call.
 */
using System;
using System.Threading;
using Common.Connection.Translators;
using Common.Domain.ChartFrames;
using Common.Domain.Connection;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Infrastructure.Server.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Time;
using Common.Domain.Connection.Promises;

namespace Common.Infrastructure.Server.ChartSource.TickBars
{
    public partial class GetTickBarsHistoryPromise : Promise<ChartSourcePromiseResult>
    {
        private readonly ProtoTickbarPeriod _protoPeriod;
        private readonly IProtoTickBarTranslator _protoTickBarTranslator;
        private readonly ISymbol _symbolModel;

        [Obsolete("Use async await instead")]
        public GetTickBarsHistoryPromise(ISymbol symbolModel,
            TickFramePeriod tickFramePeriod, DateTime endTime, int count,
            IServerCommunicator serverCommunicator,
            IProtoTickBarTranslator protoTickBarTranslator,
            CancellationToken cancellationToken) : base(cancellationToken)
        {
            {
                _symbolModel = symbolModel;
                // Stored in protocol form; the same value goes into the request below.
                _protoPeriod = tickFramePeriod.Value.ToProto();
                _protoTickBarTranslator = protoTickBarTranslator;

                // ToTimestamp is milliseconds since 1970. The checked cast makes a negative count
                // throw OverflowException before anything is sent.
                serverCommunicator.SendRequestAsPromise(new ProtoGetTickbarsReq
                {
                    SymbolId = _symbolModel.Id,
                    Period = _protoPeriod,
                    ToTimestamp = endTime.GetTotalMillisecondsFrom1970(),
                    Count = checked((uint) count)
                }, cancellationToken).OnCompleted(OnHistoryReceived);
            }
        }
    }
}
