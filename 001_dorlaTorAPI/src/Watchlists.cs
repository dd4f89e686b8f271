namespace dorlaTor.API
{
    /// <summary>
    /// The user's watchlists, as returned by IWatchlistProvider.
    /// </summary>
    public interface Watchlists
    {
    }
}
