/*
 * Runs watchlist jobs on the device: the live quote rows, and creating, renaming, duplicating,
 * deleting, reordering and filling watchlists. Jobs that edit a watchlist make their changes in
 * one run and check them in a second run on the same install. What gets checked is therefore what
 * the app loads at its next start. Quote checks compare parsed numbers from the screen dumps
 * rather than fixed prices.
 */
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
        /// <summary>The day's high and low of each row, watched across a minute's end, never narrow.</summary>
        [Fact]
        public void J17_Watchlist_ShowsPopularMarketsWithLiveQuotes()
        {
            // A screen dump is taken, then 70 s pass, so the transcript holds two states of every
            // row to compare.
            var transcript = OnDevice.Run(OnDevice.SignIn("watchlist7@example.com", "watch1234", OnDevice.Connected)
                .Concat(new[] { "wait 3", OnDevice.WaitFor("SparkWatchlistItem_BuyButtonSecondLineTextView TextView \"1."), "screen", "wait 70" }).ToArray());
            var screen = OnDevice.LastScreen(transcript);

            Assert.Contains("\"Market Watch Popular Markets\"", screen);
            Assert.Contains("SparkWatchlistItem_SymbolNameTextView TextView \"EURUSD\"", screen);
            Assert.Matches(new Regex("SparkWatchlistItem_SellButtonSecondLineTextView TextView \"1\\.\\d{5}\""), screen);
            Assert.Matches(new Regex("SparkWatchlistItem_BuyButtonSecondLineTextView TextView \"1\\.\\d{5}\""), screen);
            // The day's change from its open, high and low come with the quotes.
            var row = Regex.Match(screen, "\"EURUSD\"[\\s\\S]*?DailyDeviationTextView TextView \"([+-]?\\d+\\.\\d) \\(([+-]?\\d+\\.\\d\\d)%\\)\"[\\s\\S]*?highTextView TextView \"\\D*(1\\.\\d{5})\"\\s+lowTextView TextView \"\\D*(1\\.\\d{5})\"[\\s\\S]*?SellButtonSecondLineTextView TextView \"(1\\.\\d{5})\"");
            Assert.True(row.Success, screen);
            var (high, low, bid) = (decimal.Parse(row.Groups[3].Value), decimal.Parse(row.Groups[4].Value), decimal.Parse(row.Groups[5].Value));
            // The change is counted in pips of 0.0001, so a bid of 1.10250 with +12.5 gives an
            // open of 1.10125.
            var open = bid - decimal.Parse(row.Groups[1].Value) * 0.0001m;
            Assert.InRange(bid, low, high);
            Assert.InRange(open, low, high);
            // The shown percent must match (bid − open) / open × 100 within 0.01: with the numbers
            // above, 0.00125 / 1.10125 × 100 ≈ 0.1135, shown as 0.11.
            Assert.InRange(decimal.Parse(row.Groups[2].Value) - (bid - open) / open * 100, -0.01m, 0.01m);
            // later is read from the final screen, after the wait, and each symbol's earlier range
            // must lie inside it.
            var later = DayRanges(screen);
            // Cutting the transcript at the last wait 70 prompt leaves it as it was before the
            // wait.
            foreach (var (symbol, (dayHigh, dayLow)) in DayRanges(OnDevice.LastScreen(transcript[..transcript.LastIndexOf("\n> wait 70")])))
            {
                // later[symbol] throws if a row seen before the wait is missing afterwards.
                Assert.True(later[symbol].High >= dayHigh && later[symbol].Low <= dayLow, $"{symbol} {dayHigh}/{dayLow} then {later[symbol]}");
            }
        }

        /// <summary>
        /// Maps each symbol name to the first high and low that follow it; a symbol listed twice
        /// makes ToDictionary throw.
        /// </summary>
        private static Dictionary<string, (decimal High, decimal Low)> DayRanges(string screen) =>
            Regex.Matches(screen, "SymbolNameTextView TextView \"(\\w+)\"[\\s\\S]*?highTextView TextView \"\\D*([\\d.]+)\"\\s+lowTextView TextView \"\\D*([\\d.]+)\"")
                .ToDictionary(m => m.Groups[1].Value, m => (decimal.Parse(m.Groups[2].Value), decimal.Parse(m.Groups[3].Value)));

        /// <summary>
        /// Opens the picker from the default list's title, asks for a new list, names it and
        /// confirms.
        /// </summary>
        private static string[] CreateWatchlist(string name) =>
            ["tap \"Market Watch Popular Markets\"", "tap editPopupTextview", $"type android:custom {name}", "tap android:button1", "wait 3"];

        [Fact]
        public void J18_CreateWatchlist_IsKeptByTheHubAndSelectedAtTheNextStart()
        {
            var install = OnDevice.NewInstall();
            OnDevice.Run(install, ["wait 3", .. OnDevice.SignIn("watchlist8@example.com", "watch1234", OnDevice.Connected), "wait 4", .. CreateWatchlist("My Picks")]);

            // The second run only restarts the app and waits; the new name must be the title of
            // the selected list.
            var screen = OnDevice.LastScreen(OnDevice.Run(install, ["wait 6", OnDevice.WaitFor("valueTextView TextView \"My Picks\"")]));

            Assert.Contains("valueTextView TextView \"My Picks\"", screen);
        }

        [Fact]
        public void J19_AddSymbolFoundBySearch_ShowsInTheNewWatchlist()
        {
            var install = OnDevice.NewInstall();
            // Searches for AUD, ticks the first result and applies. The check below rules out the
            // device reporting no ApplyFloatingButton, so the apply step did run.
            var transcript = OnDevice.Run(install, ["wait 3", .. OnDevice.SignIn("watchlist9@example.com", "watch1234", OnDevice.Connected), "wait 4", .. CreateWatchlist("Majors"),
                "type FindAndAddSearchView_FilterTextView AUD", OnDevice.WaitFor("symbol_item_name TextView \"AUDUSD\""), "tap check_box_click_area#0", "wait 2",
                "tap ApplyFloatingButton", "wait 2"]);

            var screen = OnDevice.LastScreen(OnDevice.Run(install, ["wait 6", OnDevice.WaitFor("TextView \"AUDUSD\"")]));

            Assert.DoesNotContain("[device] no ApplyFloatingButton", transcript);
            Assert.Contains("valueTextView TextView \"Majors\"", screen);
            Assert.Contains("SparkWatchlistItem_SymbolNameTextView TextView \"AUDUSD\"", screen);
            // The new list holds only what was added, so EURUSD from the default list must be
            // absent.
            Assert.DoesNotContain("\"EURUSD\"", screen);
        }

        [Fact]
        public void J18_RenameDuplicateAndDeleteWatchlists_AreKeptByTheHub()
        {
            var install = OnDevice.NewInstall();
            // Creates Alpha and renames it to Beta with a long tap, duplicates the default list as
            // Copy1, then deletes the third list in the picker and confirms.
            var transcript = OnDevice.Run(install, ["wait 3", .. OnDevice.SignIn("watchlist10@example.com", "watch1234", OnDevice.Connected), "wait 4", .. CreateWatchlist("Alpha"),
                "back", "wait 2", "tap valueTextView", "wait 1", "longtap \"Alpha\"", "type android:custom Beta", "tap android:button1", "wait 2", "back",
                "tap valueTextView", "tap \"Market Watch Popular Markets\"", "wait 2", "tap editWatchlistButton", "wait 1", "type NameEditTextView Copy1",
                "tap OkButton", "wait 3", "tap valueTextView", "wait 1", "tap deletePopupButton#2", "wait 1", "tap ButtonOk", "wait 3"]);

            var screen = OnDevice.LastScreen(OnDevice.Run(install, ["wait 6", "tap valueTextView", "wait 1"]));

            // Copy1 must have existed during the first run but be gone after the restart, with
            // Beta kept and Alpha gone.
            Assert.Contains("valueTextView TextView \"Copy1\"", transcript);
            Assert.Contains("valueTextView TextView \"Beta\"", screen);
            Assert.DoesNotContain("\"Alpha\"", screen);
            Assert.DoesNotContain("\"Copy1\"", screen);
        }

        [Fact]
        public void J20_ReorderWatchlist_TheDraggedOrderIsKeptByTheHub()
        {
            var install = OnDevice.NewInstall();
            // Renames the default list to Mine, then uses drag recycler 0 2 to move the first row
            // to index 2.
            OnDevice.Run(install, ["wait 3", .. OnDevice.SignIn("watchlist11@example.com", "watch1234", OnDevice.Connected), "wait 4", "tap editWatchlistButton", "wait 1",
                "type NameEditTextView Mine", "tap OkButton", "wait 3", "tap editWatchlistButton", "wait 3", "drag recycler 0 2", "wait 2", "back", "wait 2"]);

            var screen = OnDevice.LastScreen(OnDevice.Run(install, ["wait 6", OnDevice.WaitFor("\"XAUUSD\"")]));

            Assert.Contains("valueTextView TextView \"Mine\"", screen);
            // The regex only requires the four names in this order, whatever lies between them.
            Assert.Matches(new Regex("\"GBPUSD\"[\\s\\S]*\"USDJPY\"[\\s\\S]*\"EURUSD\"[\\s\\S]*\"XAUUSD\""), screen);
        }

        [Fact]
        public void J21_SymbolInSeveralWatchlists_TheStarsCheckedListGetsTheSymbol()
        {
            // Creates Metals, opens the fifth row's symbol, stars it, ticks the first list in the
            // dialog and confirms, then switches to Metals and waits for XAUUSD.
            var transcript = OnDevice.Run(OnDevice.NewInstall(), ["wait 3", .. OnDevice.SignIn("watchlist12@example.com", "watch1234", OnDevice.Connected), "wait 4",
                .. CreateWatchlist("Metals"), "back", "wait 2", "tap valueTextView", "tap \"Market Watch Popular Markets\"", "wait 2",
                "tap SparkWatchlistItem_TopLineContainer#4", "wait 4", "tap statusImageView", "wait 1", "tap favoriteImageView", "wait 1", "tap #0",
                "tap android:button1", "wait 2", "back", "wait 2", "tap valueTextView", "tap \"Metals\"", OnDevice.WaitFor("TextView \"XAUUSD\"")]);
            var screen = OnDevice.LastScreen(transcript);

            // The notification is matched anywhere in the transcript, not only on the last screen.
            Assert.Contains("NotificationTextTextView TextView \"Trading The Symbol Is Open For Trading\"", transcript);
            Assert.Contains("valueTextView TextView \"Metals\"", screen);
            Assert.Contains("SparkWatchlistItem_SymbolNameTextView TextView \"XAUUSD\"", screen);
        }
    }
}
