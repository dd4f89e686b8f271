namespace dorlaTor.API
{
    /// <summary>
    /// A named list of symbols, carried by the watchlist event args.
    /// </summary>
    public interface Watchlist
    {
    }
}
