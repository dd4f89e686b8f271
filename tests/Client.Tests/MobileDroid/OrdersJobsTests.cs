using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

namespace Client.Tests.MobileDroid
{
    /// <summary>
    /// J26-J35 (trading): orders and positions of the trade26..35 users (data.json), traded against the server stand-in
    /// at the prices of its walk. The device counts the app idle after 150 ms, as the screens are fed live quotes.
    /// </summary>
    public class OrdersJobsTests
    {
        internal static string[] SignIn(string user) => ["wait 3", .. OnDevice.SignIn(user + "@example.com", "trade1234", OnDevice.Connected), "wait 4"];

        private static string Run(params string[] commands) => OnDevice.LastScreen(OnDevice.Run(commands));

        /// <summary>The ticket shows the margin of its 1k at the walk's EURUSD (about 1.10) and the account's leverage of 100; once the
        /// order is placed, the app opens the Positions tab itself.</summary>
        [Fact]
        public void J27_MarketOrderTicket_PlacesTheOrderAndThePositionShows()
        {
            var transcript = OnDevice.Run([.. SignIn("trade27"), "tap SparkWatchlistItem_BuyButton#1", OnDevice.WaitFor("Volume Est Buy Margin USD"),
                "tap NewMarketOrderFragmentPlaceButton", OnDevice.WaitFor("size_text_view TextView \"1k\"")]);

            Assert.Matches("ExpectedMarginTextView TextView \"Volume Est Buy Margin USD\u00a01[01]\\.\\d\\d\"", transcript);
            // A buy fills at the ask: the stop loss's estimated price is 20 pips under the ask the ticket shows, not under the bid
            // (the nearer of the two, as the estimate may lag the buttons by a tick).
            var ticket = transcript[transcript.IndexOf("> wait 30 \"Volume Est Buy Margin USD", StringComparison.Ordinal)..transcript.IndexOf("> tap NewMarketOrderFragmentPlaceButton", StringComparison.Ordinal)];
            decimal after(string view, string price) => decimal.Parse(Regex.Match(ticket[ticket.IndexOf(view, StringComparison.Ordinal)..], price + " \"([\\d.]+)\"").Groups[1].Value, CultureInfo.InvariantCulture);
            var entry = after("NewMarketOrderFragmentSymbolStopLossControl", "etEstimationValue EditText") + 0.00200m;
            Assert.True(Math.Abs(entry - after("NewMarketOrderFragmentBuy ", "spot_price_text_view TextView")) < Math.Abs(entry - after("NewMarketOrderFragmentSell ", "spot_price_text_view TextView")), ticket);
            var screen = OnDevice.LastScreen(transcript);
            Assert.Contains("symbol_name_text_view TextView \"EURUSD\"", screen);
            Assert.Contains("size_text_view TextView \"1k\"", screen);
        }

        [Fact]
        public void J27_J28_AVolumeUnderTheMinimumAndABuyLimitOverTheAsk_AreRefusedWithTheAppsMessages()
        {
            var transcript = OnDevice.Run([.. SignIn("trade27"), "tap btnNotNow", "wait 1", "tap SparkWatchlistItem_BuyButton#1", "wait 3",
                "type dec_et_spinner 100", "wait 1", "tap createOrderTabs#1", "wait 2", "type nc_entry_price 1.20000", "wait 1"]);

            Assert.Contains("dec_et_spinner SizeControlDecoratedEditText error \"The Minimum Value Is 1000\"", transcript);
            Assert.Contains("error \"Orders Window The Entry Price For A Buy Limit Order Must Be Smaller Than The Ask Price\"", OnDevice.LastScreen(transcript));
            Assert.Contains("placeOrderButton ConstraintLayout (disabled)", OnDevice.LastScreen(transcript));
        }

        /// <summary>A buy limit at 1.05000, under the walk's EURUSD ask (about 1.10).</summary>
        private static string[] PlaceLimitOrder(string price) => ["tap SparkWatchlistItem_BuyButton#1", "wait 3", "tap createOrderTabs#1",
            "wait 2", $"type nc_entry_price {price}", "wait 1", "tap placeOrderButton", OnDevice.WaitFor($"Order Placed At {price.TrimEnd('0')}")];

        [Fact]
        public void J28_PendingLimitOrder_ShowsInTheOrdersList()
        {
            var screen = Run([.. SignIn("trade28"), .. PlaceLimitOrder("1.05000"), "tap DecoratedTabLayout#2", OnDevice.WaitFor("TextViewOrdersSymbolName")]);

            Assert.Contains("TextViewOrdersSymbolName TextView \"EURUSD\"", screen);
            Assert.Contains("TextViewOrdersSize TextView \"1k\"", screen);
        }

        /// <summary>A buy stop-limit at 1.20000, over the walk's EURUSD ask (about 1.10). On the way, the Sell button of the Limit,
        /// Stop and Stop Limit tabs shows the live bid, some seconds after the tab opened.</summary>
        [Fact]
        public void J28_PendingStopLimitOrder_ShowsInTheOrdersList()
        {
            var transcript = OnDevice.Run([.. SignIn("trade28s"), "tap SparkWatchlistItem_BuyButton#1", "wait 3", "tap createOrderTabs#1", "wait 4",
                "tap createOrderTabs#2", "wait 4", "tap createOrderTabs#3", "wait 4",
                "type nc_entry_price 1.20000", "wait 1", "tap place_new_stoplimit_order_place_order_btn", "wait 3", "tap DecoratedTabLayout#2",
                OnDevice.WaitFor("TextViewOrdersSymbolName")]);

            Assert.Contains("BUY STOPLIMIT Order For 1k Of EURUSD At 1.2 Was Successfully Placed", transcript);
            Assert.Contains("TextViewOrdersSymbolName TextView \"EURUSD\"", OnDevice.LastScreen(transcript));
            foreach (var (sell, bidAsk) in new[] { ("sellButton", "bidAskTextView"), ("NewOrder_StopPendingView_SellButton", "NewOrder_StopPendingView_BidAskTextView"),
                ("place_new_stoplimit_order_sell_btn", "place_new_stoplimit_order_bid_ask_text_view") })
            {
                var screen = transcript.Split("\n> ").Last(s => s.Contains($"{sell} SellSelectableButton"));
                var bid = System.Text.RegularExpressions.Regex.Match(screen, bidAsk + @" TextView ""Bid (\S+) Ask").Groups[1].Value;
                Assert.Matches($@"{sell} SellSelectableButton(\s+[^\n]*){{3}}\s+control_symbol_standard_trade_button_spot_price_text_view TextView ""{bid}""", screen);
            }
        }

        [Fact]
        public void J29_ModifyPendingOrder_TheOrderHasTheNewEntryPrice()
        {
            var screen = Run([.. SignIn("trade29"), .. PlaceLimitOrder("1.05000"), "tap DecoratedTabLayout#2", "wait 2",
                "tap recyclerView#1", "wait 2", "type nc_entry_price 1.06000", "wait 1", "tap ModifyOrderModifyButton", "wait 3",
                "tap recyclerView#1", OnDevice.WaitFor("Buy Limit 1k EURUSD")]);

            Assert.Contains("Buy Limit 1k EURUSD 1.06000", screen);
        }

        /// <summary>The onboarding tutorial is put off first ("Not Now"): while it runs, the size stays at the minimum.</summary>
        [Fact]
        public void J29_ModifyPendingOrderSize_TheOrderHasTheNewSize()
        {
            var screen = Run([.. SignIn("trade29z"), "tap btnNotNow", "wait 2", .. PlaceLimitOrder("1.05000"), "tap DecoratedTabLayout#2", "wait 2",
                "tap recyclerView#1", "wait 2", "type dec_et_spinner 2000", "wait 2", "tap ModifyOrderModifyButton", OnDevice.WaitFor("TextViewOrdersSize TextView \"2k\"")]);

            Assert.Contains("TextViewOrdersSize TextView \"2k\"", screen);
        }

        /// <summary>The order's label is touched (selected), then dragged up on the daily chart, still under the market: its entry
        /// rises from 1.05 (how far varies with the machine's load, probably as the app moves the line at low priority).</summary>
        [Fact]
        public void J29_EntryLineDraggedOnTheChart_TheOrderHasTheNewEntryPrice()
        {
            var transcript = OnDevice.Run([.. SignIn("trade29d"), .. PlaceLimitOrder("1.05000"), "tap DecoratedTabLayout#0", "wait 2",
                "tap SparkWatchlistItem_SparkCanvasView#1", "wait 3", .. ChartJobsTests.DailyBars, "touch chartPanelsView \"1k\"", "wait 1",
                "drag chartPanelsView \"1k\" 104 400", OnDevice.WaitFor("Entry Price Of The Order With Id"), "back", "wait 1", "tap DecoratedTabLayout#2", "wait 2", "tap recyclerView#1", OnDevice.WaitFor("Buy Limit 1k EURUSD")]);

            Assert.Contains("Entry Price Of The Order With Id", transcript);
            var entry = System.Text.RegularExpressions.Regex.Match(OnDevice.LastScreen(transcript), @"Buy Limit 1k EURUSD (1\.\d{5})");
            Assert.True(entry.Success && decimal.Parse(entry.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture) > 1.05m, entry.Value);
        }

        [Fact]
        public void J30_CancelAllOrders_AfterConfirmingTheListIsEmpty()
        {
            var transcript = OnDevice.Run([.. SignIn("trade30"), .. PlaceLimitOrder("1.05000"), "tap DecoratedTabLayout#0", "wait 2",
                .. PlaceLimitOrder("1.04000"), "tap DecoratedTabLayout#2", "wait 2", "tap cancelAll", "wait 1", "tap ButtonOk",
                OnDevice.WaitFor("#2 tabTextView TextView \"Orders\"")]);

            Assert.Contains("Was Successfully Deleted", transcript);
            Assert.DoesNotContain("TextViewOrdersSymbolName", OnDevice.LastScreen(transcript));
        }

        /// <summary>The closed position (opened on 13/12/2026 at 08:00, data.json) is then in History with its opening time.</summary>
        [Fact]
        public void J33_ClosePosition_AfterConfirmingItIsGone()
        {
            var transcript = OnDevice.Run([.. SignIn("trade33"), "tap DecoratedTabLayout#1", "wait 2", "tap close_button_imageview#1", "wait 1",
                "tap ButtonOk", OnDevice.WaitFor("Was Filled"), "tap DecoratedTabLayout#4", OnDevice.WaitFor("text_history_opening_time TextView")]);
            var screen = OnDevice.LastScreen(transcript[..transcript.IndexOf("> tap DecoratedTabLayout#4", StringComparison.Ordinal)]);

            Assert.Contains("Your Request To Close Position 10k Of EURUSD Was Filled", screen);
            Assert.DoesNotContain("size_text_view", screen);
            Assert.Contains("text_history_opening_time TextView \"13/12/2026 08:00:00.000\"", OnDevice.LastScreen(transcript));
        }

        [Fact]
        public void J34_CloseFilteredPositions_ClosesOnlyTheSellPositions()
        {
            var screen = Run([.. SignIn("trade34"), "tap DecoratedTabLayout#1", "wait 2", "tap close_positions_button", "wait 2",
                "tap BuyCheckBox", "wait 1", "tap closePositions", "wait 1", "tap ButtonOk", "wait 3"]);

            Assert.Contains("size_text_view TextView \"10k\"", screen);
            Assert.DoesNotContain("symbol_name_text_view TextView \"GBPUSD\"", screen);
            Assert.DoesNotContain("size_text_view TextView \"5k\"", screen);
        }

        /// <summary>A 1k EURUSD buy at today's price joins the two older ones: the group's price, their average, has the symbol's 5 digits.</summary>
        [Fact]
        public void J35_GroupPositions_ShowsOneRowPerSymbolWithTheTotalSize()
        {
            var screen = Run([.. SignIn("trade35"), "tap SparkWatchlistItem_BuyButton#1", "wait 3", "tap NewMarketOrderFragmentPlaceButton",
                OnDevice.WaitFor("size_text_view TextView \"1k\""), "tap toolbarItem_Button", "wait 2"]);

            Assert.Matches(@"aggregated_position_size_text_view TextView ""31k""(\s+[^\n]*){2}\s+group_positions_size_text_view TextView ""1\.\d{5}""", screen);
            Assert.Contains("aggregated_position_symbol_name_text_view TextView \"GBPUSD\"", screen);
        }
    }
}
