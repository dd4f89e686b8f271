using Common.Domain.ValueSources;

namespace Mobile.Domain.Tutorial
{
    /// <summary>
    /// Whether the watchlist shows only the tutorial's symbols at the current tutorial step.
    /// </summary>
    public interface IShouldFilterWatchlistForTutorialValueSource : IValueSource<bool>
    {
    }
}
