namespace Server
{
    public sealed partial class State
    {
        /// <summary>A saved feed filter of the data becomes the user's filter, as if the user had set it.</summary>
        private void SeedFeedFilter(FeedFilterSeed seed)
        {
            var filter = new Mobile.Protobuf.Blotter.ProtoBlotterFilter();
            filter.TradingCentralSymbols.AddRange(seed.TradingCentralSymbols);
            filter.AutochartistSymbols.AddRange(seed.AutochartistSymbols);
            _feedFilters[seed.UserId] = filter;
        }
    }
}
