using Common.Infrastructure.Server.Repositories.Symbols;

namespace Common.Infrastructure.Server.Symbol
{
    /// <summary>
    /// Loads symbols by their Trading Central alias.
    /// </summary>
    public interface ISymbolByTradingCentralAliasLoader : ISymbolLoader<string>
    {
    }
}
