using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Client.Tests.MobileDroid
{
    /// <summary>
    /// J17-J21 (watchlists): the trading screen's watchlist with live quotes from the server stand-in's price walk.
    /// </summary>
    public class WatchlistJobsTests
    {
        [Fact]
        public void J17_Watchlist_ShowsPopularMarketsWithLiveQuotes()
        {
            var screen = OnDevice.LastScreen(OnDevice.Run(OnDevice.SignIn("watchlist7@example.com", "watch1234")
                .Concat(new[] { "wait 3", "screen" }).ToArray()));

            Assert.Contains("\"Market Watch Popular Markets\"", screen);
            Assert.Contains("SparkWatchlistItem_SymbolNameTextView TextView \"EURUSD\"", screen);
            Assert.Matches(new Regex("SparkWatchlistItem_SellButtonSecondLineTextView TextView \"1\\.\\d{5}\""), screen);
            Assert.Matches(new Regex("SparkWatchlistItem_BuyButtonSecondLineTextView TextView \"1\\.\\d{5}\""), screen);
        }
    }
}
