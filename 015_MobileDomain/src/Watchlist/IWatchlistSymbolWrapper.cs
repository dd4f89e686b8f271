using System;

namespace Mobile.Domain.Watchlist
{
    public interface IWatchlistSymbolWrapper:IDisposable
    {
        /// <summary>
        /// Only this property can change. Originally I thought it will be only SymbolState.
        /// After adding of the delay for the Query state, I understood, that a MobileInstance with updated properties is needed.
        /// </summary>
        IWatchlistSymbolItem WatchlistSymbolItem { get; }
        /// <summary>
        /// Raised after WatchlistSymbolItem is replaced.
        /// </summary>
        event Action SymbolItemChanged;
    }
}
