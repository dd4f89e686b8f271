/*
 * Specializes SymbolLoader for symbol name keys. CreateRequestByKeys puts every requested name
 * into one request message. CreateGetSymbolPromise wraps that request's promise in a per-name
 * promise built by the factory's name method.
 */
using System.Collections.Generic;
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
    [Export(InstanceKind.Single, typeof(ISymbolByNameLoader))]
    public class SymbolByNameLoader : SymbolLoader<string>, ISymbolByNameLoader
    {
        private readonly IGetSymbolPromiseFactory _getSymbolPromiseFactory;

        public SymbolByNameLoader(
            IServerCommunicator serverCommunicator,
            IGetSymbolPromiseFactory getSymbolPromiseFactory,
            IGetSeveralSymbolsPromiseFactory getSeveralSymbolsPromiseFactory)
            : base(serverCommunicator, getSeveralSymbolsPromiseFactory)
        {
            _getSymbolPromiseFactory = getSymbolPromiseFactory;
        }

        protected override IPromise<GetSymbolPromiseResult> CreateGetSymbolPromise(
            string symbolName,
            IPromise<PromiseResultWithResponse> requestPromise) =>
            _getSymbolPromiseFactory.CreateByName(symbolName, requestPromise);

        /// <summary>
        /// Names are added to the repeated Name field in enumeration order. An empty input produces
        /// a request with no names.
        /// </summary>
        protected override object CreateRequestByKeys(IEnumerable<string> symbolNames)
        {
            var protoSymbolByNameReq = new ProtoSymbolByNameReq();
            protoSymbolByNameReq.Name.AddRange(symbolNames);
            return protoSymbolByNameReq;
        }
    }
}
