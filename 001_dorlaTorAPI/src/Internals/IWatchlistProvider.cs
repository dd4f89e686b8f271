/*
 * Provider hidden from editors, whose single member returns the Watchlists collection.
 */
using System.ComponentModel;

namespace dorlaTor.API.Internals
{
    [HideFromApiReference]
    [HideFromIntellisence]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IWatchlistProvider
    {
        Watchlists GetWatchlists();
    }
}
