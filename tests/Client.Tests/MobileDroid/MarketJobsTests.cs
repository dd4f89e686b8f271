/*
 * Runs market-data jobs on the device through OnDevice scripts, most of them on a new install. J51
 * reuses one install across two runs, so the second run starts the app again and reads back what
 * the first run changed. Where a shown price varies between runs, regular expressions pin only its
 * format. Other checks use whole-transcript matches, for text that is gone by the end.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Client.Tests.MobileDroid
{
    /// <summary>
    /// Market jobs on the device against the server stand-in: J51 account alerts (the switch goes to the hub and comes
    /// back from it at the next start; sound is kept on the device), J49 the price alert form's own price check.
    /// </summary>
    public class MarketJobsTests
    {
        /// <summary>
        /// Goes to Settings and its second tab; both runs of J51 start with it so they reach the
        /// switches the same way.
        /// </summary>
        private static readonly string[] OpenAlertSettings =
            ["wait 2", "tap \"Navigate up\"", "tap \"Settings\"", "wait 2", "tap main_screen_tab_layout#1", "wait 3"];

        [Fact]
        public void J51_AccountAlerts_SwitchesAreKeptByTheHubAndTheDevice()
        {
            // The first run flips one alert switch and the device sound switch, then pauses so the
            // change can be sent before the run ends.
            var install = OnDevice.NewInstall();
            OnDevice.Run(install, [.. OnDevice.SignIn("accalerts@example.com", "market1234"), .. OpenAlertSettings,
                "tap alert_time_picker_internal_switch#1", "tap SoundDeviceSettingSwitch", "wait 2"]);

            var screen = OnDevice.LastScreen(OnDevice.Run(install, [.. OpenAlertSettings, OnDevice.WaitFor("SoundDeviceSettingSwitch")]));

            // The switch ids repeat on every row, so each regex ties a switch state to the title
            // that follows it: Take Profit must now be off and Stop Loss on.
            Assert.Matches(new Regex(@"alert_time_picker_internal_switch SwitchCompat \[ \]\s+title_text_view TextView ""Email Alerts Take Profit"""), screen);
            Assert.Matches(new Regex(@"alert_time_picker_internal_switch SwitchCompat \[x\]\s+title_text_view TextView ""Email Alerts Stop Loss"""), screen);
            // The sound switch must still be off after the restart, which shows the device kept
            // it.
            Assert.Contains("SoundDeviceSettingSwitch Switch \"Alerts Settings Tab View Sound\" [ ]", screen);
        }

        [Fact]
        public void J22_SymbolOverview_OpensFromTheWatchlistRowWithTheCardsThatHaveData()
        {
            // USDJPY: its sentiment is 71% buyers; the calendar always has a USD or JPY event within the day ahead.
            var screen = OnDevice.LastScreen(OnDevice.Run(OnDevice.NewInstall(),
                [.. OnDevice.SignIn("overview@example.com", "market1234", OnDevice.Connected), "wait 4", "tap SparkWatchlistItem_TopLineContainer#3",
                    OnDevice.WaitFor("\"Economic Calendar\""), OnDevice.WaitFor("TextView \"71%\"")]));

            Assert.Contains("#0 TextView \"Overview\"", screen);
            // The day's low and high must be three-digit prices with three decimals, with any
            // non-digit prefix allowed before them.
            Assert.Matches(new Regex("lowTextView TextView \"\\D*1\\d\\d\\.\\d{3}\"\\s+highTextView TextView \"\\D*1\\d\\d\\.\\d{3}\""), screen);
            Assert.Contains("SymbolOverviewMainTab_SymbolInfoMarketDepthCardView", screen);
            // The left side reads 29%, which is 100 − 71, the share left over from the 71% of
            // buyers.
            Assert.Contains("control_two_side_percentage_control_left_side_text_view TextView \"29%\"", screen);
            // Two cards are expected to be absent, and no loading text may remain once the screen
            // is taken.
            Assert.DoesNotContain("SymbolOverviewMainTab_SymbolInfoTopSentimentsCardView", screen);
            Assert.Contains("cardTitleTextView TextView \"Economic Calendar\"", screen);
            Assert.DoesNotContain("loadingTextView", screen);
            Assert.DoesNotContain("SymbolOverviewMainTab_SymbolInfoAutochartistsCardView", screen);
        }

        [Fact]
        public void J23_MarketDepth_ThePageShowsTheLevelsTheServerSends()
        {
            // Waiting for an ask price that starts with 1. holds the script until quotes arrive,
            // before the market depth page is opened.
            var screen = OnDevice.LastScreen(OnDevice.Run(OnDevice.NewInstall(),
                ["wait 3", .. OnDevice.SignIn("depth@example.com", "market1234", OnDevice.Connected), "wait 4", "tap SparkWatchlistItem_TopLineContainer#1",
                    OnDevice.WaitFor("AskPrice TextView \"1."), "tap symbolInfoSeeMoreMarketDepthButtonView", OnDevice.WaitFor("MarketDepthCollection"), "wait 3"]));

            Assert.Contains("v_toolbar_title TextView \"Depth Of Market Standard\"", screen);
            // Bid and ask must be five-decimal prices that start with 1.
            Assert.Matches(new Regex("BidPrice TextView \"1\\.\\d{5}\""), screen);
            Assert.Matches(new Regex("AskPrice TextView \"1\\.\\d{5}\""), screen);
        }

        [Fact]
        public void J24_EconomicCalendar_MoreEventsShowsTheServersEventsAndTheFilterKeepsTomorrows()
        {
            // Opens the calendar for the third row's symbol, lists more events, then filters to
            // Tomorrow. An event seen before filtering must be gone after it, while another event
            // remains on the last screen.
            var transcript = OnDevice.Run(OnDevice.NewInstall(),
                ["wait 3", .. OnDevice.SignIn("calendar@example.com", "market1234", OnDevice.Connected), "tap btnNotNow", "wait 4",
                    "tap SparkWatchlistItem_TopLineContainer#3", OnDevice.WaitFor("seeMoreButton"), "tap seeMoreButton", OnDevice.WaitFor("Non-Farm Payrolls"),
                    "tap floatingButton", "tap \"Tomorrow\"", "tap android:button1", "wait 3"]);
            var screen = OnDevice.LastScreen(transcript);

            Assert.Contains("v_toolbar_title TextView \"USDJPY Calendar\"", screen);
            Assert.Contains("Name TextView \"Non-Farm Payrolls\"", transcript);
            Assert.Contains("Name TextView \"Tankan Manufacturing Index\"", screen);
            Assert.DoesNotContain("Non-Farm Payrolls", screen);
        }

        [Fact]
        public void J25_AffectedSymbols_OfACalendarEventInTheFeedOpenTheOverview()
        {
            var transcript = OnDevice.Run(OnDevice.NewInstall(), ["wait 3", .. OnDevice.SignIn("affected@example.com", "market1234", OnDevice.Connected), "wait 4",
                "tap BlotterAppMenuItem", "wait 5", "tap button_news_info_view_symbols", "wait 3", "tap name_textView", OnDevice.WaitFor("symbolNameTextView")]);
            var screen = OnDevice.LastScreen(transcript);

            Assert.Contains("v_toolbar_title TextView \"Affected Symbols\"", transcript);
            // Regex.Match takes the first name_textView in the transcript, so the test does not
            // fix which symbol the event lists, only that the overview shows the same symbol.
            var symbol = Regex.Match(transcript, "name_textView TextView \"(\\w+)\"").Groups[1].Value;
            Assert.Contains("#0 TextView \"Overview\"", screen);
            Assert.Contains($"symbolNameTextView TextView \"{symbol}\"", screen);
        }
    }
}
