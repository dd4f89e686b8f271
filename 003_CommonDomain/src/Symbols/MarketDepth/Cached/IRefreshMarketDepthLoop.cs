/*
 * Disposable loop over symbols that can be added, removed or cleared. It raises RefreshSymbolModel
 * with a symbol, and TryMoveNext tries to advance the loop.
 */
using System;

namespace Common.Domain.Symbols.MarketDepth.Cached
{
    public interface IRefreshMarketDepthLoop : IDisposable
    {
        void AddSymbol(ISymbol symbolModel);
        void RemoveSymbol(ISymbol symbolModel);
        void Clear();

        event Action<ISymbol> RefreshSymbolModel;

        void TryMoveNext();
    }
}
