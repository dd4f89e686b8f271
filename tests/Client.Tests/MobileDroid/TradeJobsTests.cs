using Xunit;

namespace Client.Tests.MobileDroid
{
    /// <summary>
    /// J26, J31, J32 (trading): the trade26, trade31 and trade32 users of data.json (trade31 holds a 20k and trade32 a 10k
    /// EURUSD buy position at start), traded against the server stand-in at the prices of its walk.
    /// </summary>
    public class TradeJobsTests
    {
        private static string[] OpenPosition(string user) => [.. OrdersJobsTests.SignIn(user), "tap DecoratedTabLayout#1", OnDevice.WaitFor("symbol_name_text_view"), "tap list_view#1", "wait 3"];

        [Fact]
        public void J26_QuickTradeBuy_PlacesAMarketOrderAndThePositionShows()
        {
            var screen = OnDevice.LastScreen(OnDevice.Run([.. OrdersJobsTests.SignIn("trade26"), "tap SparkWatchlistItem_TopLineContainer#1", "wait 4",
                "tap SymbolQuickTradeButtonBuy", "wait 3", "tap tab_layout_view#1", OnDevice.WaitFor("size_text_view TextView \"1k\"")]));

            Assert.Contains("symbol_name_text_view TextView \"EURUSD\"", screen);
            Assert.Contains("size_text_view TextView \"1k\"", screen);
        }

        [Fact]
        public void J31_DoublePosition_ThePositionHasTwiceItsSize()
        {
            var screen = OnDevice.LastScreen(OnDevice.Run([.. OpenPosition("trade31"), "tap doubleButton", OnDevice.WaitFor("size_text_view TextView \"40k\"")]));

            Assert.Contains("size_text_view TextView \"40k\"", screen);
        }

        /// <summary>trade32's 10k buy gets a take profit 500 pips up; then a 1k buy is placed on the ticket with its take profit 1 pip
        /// up and its stop loss 1 pip down (from -20 by the + button: the field refuses a typed "-"), which is the bid it fills
        /// at: the server soon closes it by one of them, and the app reads the closing deal's type with no error report.</summary>
        [Fact]
        public void J32_SetTakeProfit_TheServerAcceptsIt_AndClosesAPositionByItsProtection()
        {
            var transcript = OnDevice.Run([.. OpenPosition("trade32"), "tap main_screen_tab_layout#1", OnDevice.WaitFor("\"Take Profit\" [ ]"), "tap isEnableCheckBox", "wait 1",
                "type incrementableNumericControl 500", OnDevice.WaitFor("ProfitTextView TextView \"USD 500.00\""), "tap layout_sticky_button", OnDevice.WaitFor("Set Take Profit For Position"),
                "back", "tap DecoratedTabLayout#0", "tap SparkWatchlistItem_BuyButton#1", OnDevice.WaitFor("\"Stop Loss\" [x]"),
                "tap isEnableCheckBox", "type incrementableNumericControl 1", .. Enumerable.Repeat("touch incrementButton#1 5 5", 19),
                "tap NewMarketOrderFragmentPlaceButton", OnDevice.WaitFor("Was Triggered Order Filled At", 180), "wait 2"]);

            Assert.Matches("Your Request To Set Take Profit For Position With Id \\d+ Was Successfully Placed", transcript);
            Assert.Matches("The (Stop Loss|Take Profit) Of Position With ID \\d+ Was Triggered", transcript);
            Assert.DoesNotContain("ProtoDealType", OnDevice.Reports());
        }

        /// <summary>trade32d's 10k buy is touched (selected) on the daily chart and its take-profit line dragged up to the top; the
        /// close button beside the line's label (at the line, right of its title, pips and profit) then removes it, and the
        /// placeholder to drag a new one shows again.</summary>
        [Fact]
        public void J32_TakeProfitLineDraggedOnTheChartThenRemoved_TheTakeProfitIsSetThenGone()
        {
            var transcript = OnDevice.Run([.. OrdersJobsTests.SignIn("trade32d"), "tap SparkWatchlistItem_SparkCanvasView#1", "wait 3",
                .. ChartJobsTests.DailyBars, "touch chartPanelsView \"10k\"", "wait 1", "drag chartPanelsView \"TP\" 104 20",
                OnDevice.WaitFor("Set Take Profit For Position"), "wait 2", "touch chartPanelsView 488 27", "tap \"Yes\"",
                OnDevice.WaitFor("FakeProtectionDetailsView drew \"TP\"")]);

            Assert.Contains("Your Request To Set Take Profit For Position With Id", transcript);
            Assert.Contains("Position Protection Remove Protection Confirmation Message", transcript);
            Assert.Contains("FakeProtectionDetailsView drew \"TP\"", OnDevice.LastScreen(transcript));
        }

        /// <summary>Reversing the 20k buy sells 40k on the position: 20k close it, 20k open the sell.</summary>
        [Fact]
        public void J31_ReversePosition_ThePositionIsSoldWithItsSize()
        {
            var transcript = OnDevice.Run([.. OpenPosition("trade31r"), "tap reverseButton", OnDevice.WaitFor("Was Filled")]);

            Assert.Contains("Your Request To SELL 40k Of EURUSD Was Filled", transcript);
            Assert.Contains("size_text_view TextView \"20k\"", OnDevice.LastScreen(transcript));
        }
    }
}
