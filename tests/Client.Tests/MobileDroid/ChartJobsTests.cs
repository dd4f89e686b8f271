using System;
using Xunit;

namespace Client.Tests.MobileDroid
{
    /// <summary>
    /// Chart jobs (J41-J48) on the device against the server stand-in: the full-screen chart opens from the first
    /// watchlist row; the first tool tapped offers the chart tutorial (Later / No Thanks / Start).
    /// </summary>
    public class ChartJobsTests
    {
        /// <summary>Signs in and opens the full-screen chart of the first watchlist row.</summary>
        private static string[] OpenChart(int user) =>
            ["wait 3", .. OnDevice.SignIn($"chart{user}@example.com", "chart1234", OnDevice.Connected), "tap SparkWatchlistItem_SparkCanvasView#1"];

        private static string Run(string[] commands) => OnDevice.Run(commands);

        /// <summary>Shows daily bars (the first tap offers the tutorial, put off), wide enough for the targets and far orders to be drawn.</summary>
        internal static readonly string[] DailyBars = ["tap ChartFramePeriodTextView", "tap later_button", "tap ChartFramePeriodTextView", "tap \"D1\"", "wait 2"];

        /// <summary>Taps a tool: the first tap offers the tutorial, which is put off.</summary>
        private static string[] Tool(string id) => [$"tap {id}", "tap later_button", $"tap {id}"];

        /// <summary>Signs in and opens the feed, which brings the ideas of the symbols the user's saved filter follows.</summary>
        private static string[] OpenFeed(int user) =>
            ["wait 3", .. OnDevice.SignIn($"chart{user}@example.com", "chart1234", OnDevice.Connected), "tap BlotterAppMenuItem", "wait 3"];

        /// <summary>With the stop-loss switch on, the idea's stop loss is its pivot (the level its title says the preference holds on,
        /// under the price for a buy, over it for a sell). The pivot may be near the price: the position may be stopped out soon.</summary>
        [Fact]
        public void J36_TradingCentralIdea_TradedFromTheFeedWithItsTakeProfit()
        {
            var transcript = Run([.. OpenFeed(36), "tap stopLossSwitch", "wait 1", "tap trade_side_text_view", OnDevice.WaitFor("Place New"), "tap ButtonOk",
                OnDevice.WaitFor("Was Filled At")]);

            Assert.Contains("Content TextView \"Place New ", transcript);
            Assert.Matches(@"Trading Your Request To (BUY|SELL) 1k Of EURUSD Was Filled At", transcript);
            var card = transcript[transcript.LastIndexOf("> tap trade_side_text_view", StringComparison.Ordinal)..];
            var pivot = System.Text.RegularExpressions.Regex.Match(card, @"prevails as long as (\d\.\d{5}) is").Groups[1].Value;
            Assert.Contains("stopLossSwitch SwitchCompat [x]", card);
            Assert.Contains($"stopLossTitleTextView TextView \"Targets Set Stop Loss At {pivot}\"", card);
        }

        [Fact]
        public void J41_FullScreenChart_TimeFrameFromTheFullListAndANewFavouritePeriod()
        {
            var screen = OnDevice.LastScreen(Run([.. OpenChart(41), "tap ChartFramePeriodTextView", "tap later_button",
                "longtap ChartFramePeriodTextView", "tap PeriodSelectorItem_ClickableArea#2", "tap PeriodSelectorItem_TextView#1",
                "tap ChartFramePeriodTextView", "wait 1"]));

            Assert.Contains("ChartFramePeriodTextView TextView \"m2\"", screen);
            Assert.DoesNotContain("Invalid Chart Data Message", screen);
            Assert.Matches(@"flowView BindableFlowLayout\s+TextView TextView ""m1""\s+TextView TextView ""m3""\s+TextView TextView ""m15""", screen);
        }

        [Fact]
        public void J42_Crosshair_DistanceMeasureShowsItsReadouts()
        {
            var screen = OnDevice.LastScreen(Run([.. OpenChart(42), .. Tool("CrosshairImageView"), "tap DistanceMeasureOnImageView", "wait 1"]));

            Assert.Contains("DistanceMeasureOffImageView", screen);
            Assert.Contains("DistanceMeasurePriceLabel TextView \"Pips As Objective: ", screen);
            Assert.Contains("DistanceMeasureTimeFrameLabel TextView \"Crosshair Chart View Model Period ", screen);
        }

        /// <summary>RSI (in a panel of its own) and a moving average added, RSI removed; after a restart the average comes back as itself, drawn on the chart.</summary>
        [Fact]
        public void J43_Indicators_AddedFromTheSearchRemovedAndKeptAfterARestart()
        {
            var install = OnDevice.NewInstall();
            string[] add(string name) => ["tap IndicatorImageView", "tap searchTextView", $"type search_text_view {name}", "tap #0", "wait 1"];
            var transcript = OnDevice.Run(install, [.. OpenChart(43), "tap IndicatorImageView", "tap later_button", .. add("Relative"), .. add("Simple"),
                "tap IndicatorImageView", "wait 1", "tap editImageView", OnDevice.WaitFor("removeIndicator"), "tap removeIndicator#0", "wait 2"]);

            var listed = transcript[transcript.LastIndexOf("> tap editImageView", System.StringComparison.Ordinal)..];
            Assert.Matches(@"name TextView ""Relative Strength Index""\s+parameters TextView ""\(Close, 14\)""", listed);
            var screen = OnDevice.LastScreen(transcript);
            Assert.DoesNotContain("Error Report Has Been Sent", transcript);
            Assert.Contains("v_toolbar_title TextView \"Indicators\"", screen);
            Assert.DoesNotContain("Relative Strength Index", screen);

            var restarted = OnDevice.Run(install, [.. OnDevice.SignInAgain("chart43@example.com", "chart1234", OnDevice.Connected),
                "tap SparkWatchlistItem_SparkCanvasView#1", "wait 3", "draw chartPanelsView", OnDevice.WaitFor("SMA (C, 14)", 10),
                "tap IndicatorImageView", "tap later_button", "tap editImageView", OnDevice.WaitFor("parameters TextView")]);
            // The kept average is drawn on the chart, once (its title over the main panel); the removed RSI not (no panel of its own).
            var drawn = OnDevice.LastScreen(restarted[..restarted.IndexOf("> tap IndicatorImageView", System.StringComparison.Ordinal)]);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(drawn, @"""SMA \(C, 14\)"" at"));
            Assert.DoesNotContain("indicatorPanelGridArea", drawn);
            Assert.Matches(@"#0\s+name TextView ""Simple Moving Average""\s+parameters TextView ""\(Close, 14\)""", OnDevice.LastScreen(restarted));
        }

        /// <summary>A horizontal line added, its width edited, and a vertical line added and shown with its time on the axis; both removed.</summary>
        [Fact]
        public void J44_Drawings_HorizontalAndVerticalLinesAddedEditedAndRemoved()
        {
            var transcript = Run([.. OpenChart(44), .. Tool("DrawingImageView"), "tap HorizontalLineImageView", "wait 1", "draw chartPanelsView",
                "tap DrawingImageView", "tap VerticalLineImageView", "wait 1",
                "tap DrawingImageView", "tap AdvancedTextClickableArea", "tap ClickableView", "type editText#2 3", "wait 1",
                "tap ClickableView", "tap ClickableView", "wait 1", "tap DeleteImageView", "wait 1", "tap DeleteImageView", "wait 1"]);

            string Between(string from, string to) => transcript[transcript.IndexOf(from, StringComparison.Ordinal)..transcript.IndexOf(to, StringComparison.Ordinal)];
            Assert.Matches(@"chartHorizontalLineCollectionView ChartHorizontalLineCollectionView\s+(FrameLayout\s+)?priceLineView PriceLineView",
                Between("> tap HorizontalLineImageView", "> tap VerticalLineImageView"));
            Assert.Matches(@"chartVerticalLineCollectionView ChartVerticalLineCollectionView\s+viewDateTimeLine DateTimeLineView drew ""\d\d:\d\d \d\d\.\d\d\.\d{4}""",
                Between("> tap VerticalLineImageView", "> tap AdvancedTextClickableArea"));
            // The line width typed in is what the drawing's parameter holds when its rows are shown again.
            var edited = transcript[transcript.LastIndexOf("> tap ClickableView", StringComparison.Ordinal)..transcript.IndexOf("> tap DeleteImageView", StringComparison.Ordinal)];
            Assert.Contains("TitleView TextView \"Horizontal Line\"", edited);
            Assert.Contains("TitleView TextView \"Vertical Line\"", edited);
            Assert.Matches(@"editText AppCompatEditText ""3""\s+decrementButton ImageButton\s+incrementButton ImageButton\s+text_view_title TextView ""Line Width""", edited);
            Assert.DoesNotContain("Error Report Has Been Sent", transcript);
            Assert.DoesNotMatch("(Horizontal|Vertical) Line", OnDevice.LastScreen(transcript));
        }

        [Fact]
        public void J45_ChartOptions_AskPriceLineSwitchedOff()
        {
            var screen = OnDevice.LastScreen(Run([.. OpenChart(45), .. Tool("SettingsImageView"), "tap switch", "wait 1"]));

            Assert.Matches(@"textView TextView ""Chart Ask Price Line""\s+switch SwitchCompat \[ \]", screen);
            Assert.DoesNotContain("askLineView", screen);
            Assert.Contains("bidLineView", screen);
        }

        [Fact]
        public void J46_TradingCentralTarget_DetailsFromTheFeed()
        {
            var screen = OnDevice.LastScreen(Run([.. OpenFeed(46), "tap titleTextView#0", OnDevice.WaitFor("target_details_id")]));

            Assert.Matches(@"target_symbol_n_limit_id TextView ""Two Strings Divided By Dash EURUSD 1\.\d{5}""", screen);
            Assert.Matches(@"target_details_id TextView ""Alternative scenario: .*The pivot point is at 1\.\d{5}", screen);
        }

        /// <summary>The target's settings open from a touch on its label drawn on the chart; the switch is kept after a restart.
        /// Monthly bars: their range holds the target ahead of the price (on daily bars, a price at their high hid it).</summary>
        [Fact]
        public void J46_TradingCentralTarget_SettingsFromTheChartLabelKeptAfterARestart()
        {
            var install = OnDevice.NewInstall();
            string[] openSettings = ["wait 2", "tap SparkWatchlistItem_SparkCanvasView#1", "wait 3", "tap ChartFramePeriodTextView", "tap later_button",
                "longtap ChartFramePeriodTextView", "tap \"Chart Monthly\"", "wait 2", "touch chartPanelsView \"TARGET\"", "wait 1", "tap showSettings", "wait 2"];
            OnDevice.Run(install, [.. OnDevice.SignIn("chart46s@example.com", "chart1234"), .. openSettings, "tap view_target_settings_displayAll_switch", "wait 1", "back", "wait 1"]);

            var screen = OnDevice.LastScreen(OnDevice.Run(install, [.. OnDevice.SignInAgain("chart46s@example.com", "chart1234"), .. openSettings]));

            Assert.Contains("view_target_settings_displayAll_switch SwitchCompat [x]", screen);
        }

        [Fact]
        public void J47_AutochartistPattern_DetailsFromTheFeed()
        {
            var screen = OnDevice.LastScreen(Run([.. OpenFeed(47), "tap layout#0", OnDevice.WaitFor("target3TextView")]));

            Assert.Matches(@"patternTextView TextView ""Channel (Up|Down)""", screen);
            Assert.Matches(@"target3TitleTextView TextView ""Target 0\.382""\s+target3TextView TextView ""1\.\d{5}""", screen);
        }

        [Fact]
        public void J48_ChartTutorial_NoThanksSaysWhereTheTipsAre()
        {
            var screen = OnDevice.LastScreen(Run([.. OpenChart(48), "tap ChartFramePeriodTextView", "tap no_thanks_button", OnDevice.WaitFor("Enjoy Your Chart Trading Experience")]));

            Assert.Contains("NotificationCaptionTextView TextView \"Enjoy Your Chart Trading Experience\"", screen);
        }
    }
}
