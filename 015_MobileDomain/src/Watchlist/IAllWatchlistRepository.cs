/*
 * Exposes the non-null collection of all watchlist models, which raises a Reset event.
 */
using JetBrains.Annotations;

namespace Mobile.Domain.Watchlist
{
    public interface IAllWatchlistRepository
    {
        [NotNull]
        IResettableRepositoryItems<Common.Domain.CId.Watchlist.IWatchlistModel> Items { get; }
    }
}
