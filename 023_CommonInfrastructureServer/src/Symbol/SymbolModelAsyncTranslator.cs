/*
 * Starts the asynchronous translation of a raw symbol into a symbol model. The work is handed to
 * an injected factory that builds a translation promise from the proto and a cancellation token.
 * It is exported as a single instance, and the factory produces a new promise on each call.
 */
using System.Threading;
using Common.Domain.Promises;
using Common.Domain.Symbols.Promises;
using Core.Connection.Protobuf.Server.Common;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Common.Infrastructure.Server.Symbol.Promises;

namespace Common.Infrastructure.Server.Symbol
{
    [Export(InstanceKind.Single, typeof(ISymbolModelAsyncTranslator))]
    public class SymbolModelAsyncTranslator : ISymbolModelAsyncTranslator
    {
        private readonly IFactory<ProtoSymbol, CancellationToken, ITranslateSymbolModelPromise> _translateSymbolPromiseFactory;

        public SymbolModelAsyncTranslator(IFactory<ProtoSymbol, CancellationToken, ITranslateSymbolModelPromise> translateSymbolPromiseFactory)
        {
            _translateSymbolPromiseFactory = translateSymbolPromiseFactory;
        }

        public IPromise<SymbolModelPromiseResult> TranslateAsync(ProtoSymbol protoSymbol, CancellationToken cancellationToken)
        {
            // The created promise is returned through its promise-of-result interface.
            return _translateSymbolPromiseFactory.Create(protoSymbol, cancellationToken);
        }
    }
}
