namespace Server
{
    public sealed partial class Data
    {
        /// <summary>The feed filters users have set before (on another device): the symbols whose analyses they follow.</summary>
        public List<FeedFilterSeed> FeedFilters { get; set; } = new();
    }

    /// <summary>A user's saved feed filter: the Trading Central and Autochartist symbols (by alias) whose ideas the feed brings.</summary>
    public sealed class FeedFilterSeed
    {
        public long UserId { get; set; }
        public List<string> TradingCentralSymbols { get; set; } = new();
        public List<string> AutochartistSymbols { get; set; } = new();
    }
}
