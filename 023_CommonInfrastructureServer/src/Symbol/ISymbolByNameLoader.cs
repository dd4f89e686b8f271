using Common.Domain.Symbols;
using Common.Infrastructure.Server.Repositories.Symbols;

namespace Common.Infrastructure.Server.Symbol
{
    /// <summary>
    /// Loads symbols by name, asking the server for several at once.
    /// </summary>
    public interface ISymbolByNameLoader : ISymbolLoader<string>
    {
    }
}
