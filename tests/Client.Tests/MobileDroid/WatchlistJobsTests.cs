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

        private static string[] CreateWatchlist(string name) =>
            ["tap \"Market Watch Popular Markets\"", "tap editPopupTextview", $"type android:custom {name}", "tap android:button1", "wait 3"];

        [Fact]
        public void J18_CreateWatchlist_IsKeptByTheHubAndSelectedAtTheNextStart()
        {
            var install = OnDevice.NewInstall();
            OnDevice.Run(install, ["wait 3", .. OnDevice.SignIn("watchlist8@example.com", "watch1234"), "wait 4", .. CreateWatchlist("My Picks")]);

            var screen = OnDevice.LastScreen(OnDevice.Run(install, ["wait 6"]));

            Assert.Contains("valueTextView TextView \"My Picks\"", screen);
        }

        [Fact]
        public void J19_AddSymbolFoundBySearch_ShowsInTheNewWatchlist()
        {
            var install = OnDevice.NewInstall();
            OnDevice.Run(install, ["wait 3", .. OnDevice.SignIn("watchlist9@example.com", "watch1234"), "wait 4", .. CreateWatchlist("Majors"),
                "type FindAndAddSearchView_FilterTextView GBP", "wait 1", "tap check_box_click_area#0", "wait 2"]);

            var screen = OnDevice.LastScreen(OnDevice.Run(install, ["wait 6"]));

            Assert.Contains("valueTextView TextView \"Majors\"", screen);
            Assert.Contains("SparkWatchlistItem_SymbolNameTextView TextView \"GBPUSD\"", screen);
            Assert.DoesNotContain("\"EURUSD\"", screen);
        }
    }
}
