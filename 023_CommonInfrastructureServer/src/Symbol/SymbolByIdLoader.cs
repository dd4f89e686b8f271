/*
 * Specializes SymbolLoader for numeric id keys. CreateRequestByKeys puts all requested ids into
 * one request message. CreateGetSymbolPromise wraps that request's promise in a per-id promise
 * built by the factory's id method.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Promises;
using Common.Infrastructure.Server.Repositories.Symbols;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Symbol
{
    [Export(InstanceKind.Single, typeof(ISymbolByIdLoader))]
    public class SymbolByIdLoader : SymbolLoader<long>, ISymbolByIdLoader
    {
        private readonly IGetSymbolPromiseFactory _getSymbolPromiseFactory;

        public SymbolByIdLoader(IServerCommunicator serverCommunicator,
            IGetSymbolPromiseFactory getSymbolPromiseFactory,
            IGetSeveralSymbolsPromiseFactory getSeveralSymbolsPromiseFactory)
            : base(serverCommunicator, getSeveralSymbolsPromiseFactory)
        {
            _getSymbolPromiseFactory = getSymbolPromiseFactory;
        }

        protected override IPromise<GetSymbolPromiseResult> CreateGetSymbolPromise(
            long symbolKey,
            IPromise<PromiseResultWithResponse> requestPromise) =>
            _getSymbolPromiseFactory.CreateById(symbolKey, requestPromise);

        /// <summary>
        /// The input is enumerated once and copied into an array for the SymbolId field. An empty
        /// input gives an empty array.
        /// </summary>
        protected override object CreateRequestByKeys(IEnumerable<long> symbolNames) =>
            new ProtoSymbolByIdReq { SymbolId = symbolNames.ToArray() };
    }
}
