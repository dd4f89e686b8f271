/*
 * Contract that translates a ProtoSymbol into a symbol model asynchronously. It returns a promise
 * of the result and accepts a CancellationToken to stop the work.
 */
using System.Threading;
using Common.Domain.Promises;
using Common.Domain.Symbols.Promises;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Symbol;

public interface ISymbolModelAsyncTranslator
{
    IPromise<SymbolModelPromiseResult> TranslateAsync(ProtoSymbol protoSymbol, CancellationToken cancellationToken);
}
