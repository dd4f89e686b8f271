/*
 * Builds tick-data requests for one symbol and one quote type, both fixed at construction, for use
 * by chunked list loading.
 */
using Common.Domain.Symbols;
using Common.Infrastructure.Chunks;
using Common.Infrastructure.Symbols;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Connection;

namespace Common.Infrastructure.Server.TickData
{
    public class ProtoGetTickDataRequestFactory : IChunkyListRequestFactory<ProtoGetTickDataReq, System.DateTime>
    {
        private readonly QuoteType _quoteType;

        private readonly ISymbol _symbol;

        public ProtoGetTickDataRequestFactory(
            ISymbol symbol,
            QuoteType quoteType)
        {
            _symbol = symbol;
            _quoteType = quoteType;
        }

        /// <summary>
        /// Each call returns a new request that carries only the symbol id and the quote type
        /// converted to its wire form.
        /// </summary>
        public ProtoGetTickDataReq GetRequest()
        {
            return new ProtoGetTickDataReq
            {
                SymbolId = _symbol.Id,
                Type = _quoteType.ToProtoQuoteType()
            };
        }
    }
}
