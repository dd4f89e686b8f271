/*
 * Looks up symbols by their trading central alias on top of the generic loader, which handles
 * readiness checks, per-key promise caching and batching of uncached keys into one server request.
 * This class supplies the two key-specific pieces: the request message that carries a batch of
 * aliases, and the per-alias promise that picks one symbol out of the shared response.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Domain.Symbols.Promises;
using Common.Infrastructure.Server.Repositories.Symbols;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Connection.Protobuf.Common;

namespace Common.Infrastructure.Server.Symbol
{
    /// <summary>
    /// Registered as a single instance, so every caller shares the base class promise cache.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ISymbolByTradingCentralAliasLoader))]
    public class SymbolByTradingCentralAliasLoader : SymbolLoader<string>, ISymbolByTradingCentralAliasLoader
    {
        private readonly IGetSymbolPromiseFactory _getSymbolPromiseFactory;
        public SymbolByTradingCentralAliasLoader(IServerCommunicator serverCommunicator,
            IGetSymbolPromiseFactory getSymbolPromiseFactory,
            IGetSeveralSymbolsPromiseFactory getSeveralSymbolsPromiseFactory)
            : base(serverCommunicator, getSeveralSymbolsPromiseFactory)
        {
            _getSymbolPromiseFactory = getSymbolPromiseFactory;
        }

        protected override IPromise<GetSymbolPromiseResult> CreateGetSymbolPromise(string symbolName, IPromise<PromiseResultWithResponse> requestPromise)
        {
            // Each alias gets its own promise built over the same batch request promise.
            return _getSymbolPromiseFactory.CreateByTradingCentralAlias(symbolName, requestPromise);
        }
        protected override object CreateRequestByKeys(IEnumerable<string> symbolAliases)
        {
            // The base class passes only aliases that are not yet cached, so one request can cover
            // several aliases.
            var request = new ProtoSymbolByTradingCentralAliasReq();
            request.TradingCentralAlias.AddRange(symbolAliases);
            return request;
        }
    }
}
