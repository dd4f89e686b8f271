using Xunit;

namespace Client.Tests.MobileDroid
{
    /// <summary>
    /// J26, J31, J32 (trading): the trade26, trade31 and trade32 users of data.json (trade31 holds a 20k and trade32 a 10k
    /// EURUSD buy position at start), traded against the server stand-in at the prices of its walk.
    /// </summary>
    public class TradeJobsTests
    {
        private static string[] OpenPosition(string user) => [.. OrdersJobsTests.SignIn(user), "tap DecoratedTabLayout#1", "wait 2", "tap list_view#1", "wait 3"];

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
