using Common.Domain.Symbols;
using Common.Infrastructure.Server.Repositories.Symbols;

namespace Common.Infrastructure.Server.Symbol
{
    /// <summary>
    /// Loads symbols by their Autochartist alias.
    /// </summary>
    public interface ISymbolByAutochartistAliasLoader : ISymbolLoader<string>
    {
    }
}
