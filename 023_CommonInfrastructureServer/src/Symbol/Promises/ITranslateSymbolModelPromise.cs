using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Promises;

namespace Common.Infrastructure.Server.Symbol.Promises
{
    /// <summary>
    /// Translates a server symbol into the domain symbol once everything it depends on is loaded.
    /// </summary>
    public interface ITranslateSymbolModelPromise : IPromise<SymbolModelPromiseResult>
    {
    }
}
