/*
 * Specializes SymbolLoader for string alias keys and supplies its two key-specific pieces.
 * CreateRequestByKeys packs every requested alias into one request message. CreateGetSymbolPromise
 * wraps the promise of that request in a per-alias promise built by the factory's alias method.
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
    [Export(InstanceKind.Single, typeof(ISymbolByAutochartistAliasLoader))]
    public class SymbolByAutochartistAliasLoader : SymbolLoader<string>, ISymbolByAutochartistAliasLoader
    {
        private readonly IGetSymbolPromiseFactory _getSymbolPromiseFactory;

        public SymbolByAutochartistAliasLoader(
            IServerCommunicator serverCommunicator,
            IGetSymbolPromiseFactory getSymbolPromiseFactory,
            IGetSeveralSymbolsPromiseFactory getSeveralSymbolsPromiseFactory)
            : base(serverCommunicator, getSeveralSymbolsPromiseFactory)
        {
            _getSymbolPromiseFactory = getSymbolPromiseFactory;
        }

        /// <summary>
        /// The same request promise can be passed with different aliases; each alias gets its own
        /// wrapping promise from the factory.
        /// </summary>
        protected override IPromise<GetSymbolPromiseResult> CreateGetSymbolPromise(
            string symbolName,
            IPromise<PromiseResultWithResponse> requestPromise) =>
            _getSymbolPromiseFactory.CreateByAutochartistAlias(symbolName, requestPromise);

        /// <summary>
        /// Aliases are added to the repeated field in enumeration order. An empty input produces a
        /// request with no aliases.
        /// </summary>
        protected override object CreateRequestByKeys(IEnumerable<string> symbolAliases)
        {
            var protoSymbolByAutochartistAliasReq = new ProtoSymbolByAutochartistAliasReq();
            protoSymbolByAutochartistAliasReq.AutochartistAlias.AddRange(symbolAliases);
            return protoSymbolByAutochartistAliasReq;
        }
    }
}
