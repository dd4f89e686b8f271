/*
 * Checks that an edit-watchlist row takes its pips and percentage change from the daily change
 * source its factory makes, and reads them again when that source is invalidated. The source fake
 * returns the current values of the captured tuple. Reassigning the tuple and then calling the
 * handler the row added to ValueSourceInvalidated is therefore enough to change what the row
 * shows.
 */
using System;
using Client.Tests.Support;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Quotes;
using Mobile.ViewModels.DailyChange;
using Mobile.ViewModels.Apps.TradeApp;
using Xunit;

namespace Client.Tests.MobileViewModels.Apps
{
    /// <summary>
    /// A watchlist row shows the symbol's daily change as it is invalidated.
    /// </summary>
    public class WatchlistItemTests
    {
        [Fact]
        public void DailyChangeInvalidated_TheRowsDeviationsShowTheNewValues()
        {
            var (pips, percent) = (12m, 0.1m);
            var item = Fake<IWatchlistSymbolItem>.Create((method, _) => method.Name == "get_Name" ? "EURUSD" : null).Instance;
            var wrapper = Fake<IWatchlistSymbolWrapper>.Create((method, _) => method.Name == "get_WatchlistSymbolItem" ? item : null).Instance;
            var dailyChange = Fake<IDailyChangeValueSourceViewModel>.Create((method, _) =>
                method.Name == "get_PriceDeviationInPips" ? pips : method.Name == "get_PriceDeviationInPercentage" ? percent : null);
            var row = new EditWatchlistSymbolItemViewModel(wrapper,
                Fake<IDailyChangeValueSourceViewModelFactory>.Create((_, _) => dailyChange.Instance).Instance,
                null, null, null, null, Fake<IIncludableSymbolViewModelFactory>.Create().Instance,
                Fake<IWatchlistSymbolSpotQuotesSubscriberFactory>.Create().Instance);
            // The first values show as soon as the row is built.
            Assert.Equal(12m, row.SymbolPriceDeviationInPips.Value);

            (pips, percent) = (-30m, -0.25m);
            ((Action)dailyChange.CallsOf("add_ValueSourceInvalidated")[0][0])();

            // Both deviations, -30 pips and -0.25 %, show after one invalidation, so the row must
            // not keep the values it read at construction.
            Assert.Equal(-30m, row.SymbolPriceDeviationInPips.Value);
            Assert.Equal(-0.25m, row.SymbolPriceDeviationInPercentage.Value);
        }
    }
}
