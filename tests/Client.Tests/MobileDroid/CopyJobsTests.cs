using Xunit;

namespace Client.Tests.MobileDroid
{
    /// <summary>
    /// Copy trading (J52-J60): each test signs in its own user of the server stand-in (copyN@example.com), whose copy
    /// hub serves the strategies of stubs/Server/data.json CopyProviders and the user's followers (CopyFollowers).
    /// </summary>
    public class CopyJobsTests
    {
        /// <summary>From the trading screen to the user's one investment (Copying tab, broker, parent account, follower).</summary>
        private static readonly string[] MyInvestment =
            ["tap CopyAppMenuItem", "wait 3", "tap main_screen_tab_layout#1", "wait 3", "tap SymbolsTreeDecoratedRecyclerView#3", "wait 3"];

        /// <summary>Sets the open investment's equity stop loss to 1500 from its menu and waits until it shows.</summary>
        private static readonly string[] EquityStopLoss1500 =
            ["tap action_menu_button", "wait 1", "tap \"Equity Stop Loss\"", "wait 3", "type EquityNumericControl 1500", "wait 2",
                "tap Apply", OnDevice.WaitFor("tv_equity_stop_loss TextView \"1500.00\"")];

        /// <summary>
        /// Back from Favorites and from Copying returns to the strategies, the filter applies at each opening (first
        /// closed with back, performance fee up to 20; then with the up arrow, up to 25), and back from the strategies
        /// returns to the trading screen.
        /// </summary>
        [Fact]
        public void J52_Strategies_FilteredAndSortedFromTheMenu()
        {
            var transcript = OnDevice.Run([
                .. OnDevice.SignIn("copy1@example.com", "copy1234"),
                "tap CopyAppMenuItem",
                OnDevice.WaitFor("\"Steady Trend\""),
                "tap main_screen_tab_layout#2", "wait 2", "back", "tap main_screen_tab_layout#1", "wait 2", "back",
                "tap toolbarItem_Button#1", "tap \"Strategy Providers Filter View Model Filter Strategies\"",
                "type range_slider_upper#2 20", "type range_slider_lower#2 0", "back", OnDevice.WaitFor("\"Steady Trend\""),
                "tap toolbarItem_Button#1", "tap \"Strategy Providers Filter View Model Filter Strategies\"",
                "type range_slider_upper#2 25", "type range_slider_lower#2 0", "tap \"Navigate up\"", OnDevice.WaitFor("\"Steady Trend\""),
                "tap toolbarItem_Button#1", "tap \"Sort Strategies\"", "tap CopiersButton", OnDevice.WaitFor("Sorted By Copiers"), "wait 3",
                "back", "wait 2"
            ]);
            var backs = transcript.Split("\n> ").Where(step => step.StartsWith("back\n")).ToArray();
            var screen = OnDevice.LastScreen(transcript[..transcript.LastIndexOf("\n> back", StringComparison.Ordinal)]);

            Assert.Equal(4, backs.Length);
            Assert.All(backs[..3], step => Assert.Contains("StrategyProvidersCardsView", step));
            Assert.Contains("TradeAppMenuItem TextView \"Trade\" (selected)", backs[3]);
            Assert.DoesNotContain("\"Gold Scalper\"", screen);
            Assert.Contains("\"Euro Swing\"", screen);
            Assert.True(screen.IndexOf("\"Euro Swing\"") < screen.IndexOf("\"Yen Carry\""));
        }

        /// <summary>Two strategies marked, the first (Steady Trend) unmarked again in Favorites: each card shows its strategy, not the removed-strategy overlay.</summary>
        [Fact]
        public void J53_FavouriteStrategies_ShowInFavoritesAndLeaveIt()
        {
            var transcript = OnDevice.Run([
                .. OnDevice.SignIn("copy2@example.com", "copy1234"),
                "tap CopyAppMenuItem",
                OnDevice.WaitFor("\"Euro Swing\""),
                "tap ToggleIsFavoriteStatusImageButton#1",
                "tap ToggleIsFavoriteStatusImageButton#3",
                "wait 2",
                "tap main_screen_tab_layout#2",
                OnDevice.WaitFor("\"Euro Swing\""),
                "wait 2",
                "tap ToggleIsFavoriteStatusImageButton#0",
                "wait 3"
            ]);
            var screen = OnDevice.LastScreen(transcript);

            Assert.DoesNotContain("Removed By Provider", transcript);
            Assert.Contains("\"Euro Swing\"", screen);
            Assert.DoesNotContain("\"Steady Trend\"", screen);
            Assert.DoesNotContain("\"Gold Scalper\"", screen);
        }

        [Fact]
        public void J54_StrategyDetails_ShowTheTradeStatistics()
        {
            var screen = OnDevice.LastScreen(OnDevice.Run([
                .. OnDevice.SignIn("copy3@example.com", "copy1234"),
                "tap CopyAppMenuItem",
                "wait 3",
                "tap StartClickableArea#0",
                OnDevice.WaitFor("totalTrades TextView \"500\"")
            ]));

            Assert.Contains("v_toolbar_title TextView \"Gold Scalper\"", screen);
            Assert.Contains("totalTrades TextView \"500\"", screen);
        }

        [Fact]
        public void J55_CopyStrategy_StartsCopying()
        {
            var transcript = OnDevice.Run([
                "wait 3",
                .. OnDevice.SignIn("copy4@example.com", "copy1234"),
                "tap CopyAppMenuItem", "wait 3", "tap StartClickableArea#0", "wait 3", "tap startOrRestartCopyingButton", "wait 3",
                "type numericEditText 1500", "wait 2", "tap StartCopyingButton", OnDevice.WaitFor("You Have Successfully Started Copying")
            ]);

            Assert.Contains("main_text TextView \"Copy USD\"", transcript);
            Assert.DoesNotContain("Linked Trading Accounts", transcript);
            Assert.DoesNotContain("ManageAccountsButton", transcript);
            Assert.Contains("You Have Successfully Started Copying Gold Scalper Strategy", transcript);
        }

        /// <summary>With an equity stop loss set first: the screen warns that stopping removes it, and the hub removes it.</summary>
        [Fact]
        public void J56_StopCopying_StopsTheInvestment()
        {
            var transcript = OnDevice.Run([
                "wait 3",
                .. OnDevice.SignIn("copy7@example.com", "copy1234"),
                .. MyInvestment,
                .. EquityStopLoss1500,
                "tap action_menu_button", "wait 1", "tap \"Stop Copying\"", "wait 3", "tap StopCopyingButton", OnDevice.WaitFor("tv_status TextView \"Stopped\""),
                OnDevice.WaitFor("tv_equity_stop_loss TextView hint")
            ]);

            Assert.Contains("WarningMessageAboutDeactivateStopLossTextView TextView \"Your Equity Stop Loss Will Be Removed\"", transcript);
            Assert.Contains("tv_status TextView \"Stopped\"", OnDevice.LastScreen(transcript));
            Assert.Contains("tv_equity_stop_loss TextView hint \"-\"", OnDevice.LastScreen(transcript));
        }

        /// <summary>
        /// The notice names the amount as the view model holds it: "500", or "500.00" when the follower's update (which
        /// re-binds the amount field's digits and re-reads its text) reached the screen before the deposit's answer. The
        /// investment's page the app returns to shows the new equity.
        /// </summary>
        [Fact]
        public void J57_AddFunds_MovesMoneyFromTheAccount()
        {
            var transcript = OnDevice.Run([
                "wait 3",
                .. OnDevice.SignIn("copy6@example.com", "copy1234"),
                .. MyInvestment,
                "tap start_copy_button", "wait 3", "type numericEditText 500", "wait 2", "tap addFundsButton", OnDevice.WaitFor("Funds Added Message Template"),
                OnDevice.WaitFor("tv_equity TextView \"2500.00\"")
            ]);

            Assert.Matches(@"Funds Added Message Template 500(\.00)? USD 3006806 Steady Trend", transcript);
            Assert.Contains("tv_equity TextView \"2500.00\"", OnDevice.LastScreen(transcript));
        }

        [Fact]
        public void J57_RemoveFunds_MovesMoneyBackToTheAccount()
        {
            var transcript = OnDevice.Run([
                "wait 3",
                .. OnDevice.SignIn("copy10@example.com", "copy1234"),
                .. MyInvestment,
                .. EquityStopLoss1500, "tap notifications_recyclerView#0", "wait 1",
                "tap action_menu_button", "wait 1", "tap \"Remove Funds Menu Item Remove Funds\"", "wait 3",
                "type amountToRemoveTextView 600", "wait 2", "type amountToRemoveTextView 300", "wait 2", "tap removeFundsButton",
                OnDevice.WaitFor("tv_equity TextView \"1700.00\"")
            ]);
            var removing = transcript.IndexOf("> type amountToRemoveTextView 300", StringComparison.Ordinal);

            // With the equity stop loss at 1500, removing 600 of 2000 would take the equity under it: the first opening of
            // Remove Funds warns; removing 300 does not. (The stop loss's notice is tapped away first, so the removal's shows.)
            Assert.Contains("warningMessageAboutDeactivateStopLossTextView TextView \"Your Equity Stop Loss Will Be Removed\"",
                transcript[transcript.IndexOf("> type amountToRemoveTextView 600", StringComparison.Ordinal)..removing]);
            Assert.DoesNotContain("Stop Loss Will Be Removed", transcript[removing..]);
            Assert.Contains("Funds Removed 300 USD Successfully From Account 9000810", transcript);
            Assert.Contains("tv_equity TextView \"1700.00\"", OnDevice.LastScreen(transcript));
        }

        [Fact]
        public void J58_EquityStopLoss_IsSet()
        {
            var screen = OnDevice.LastScreen(OnDevice.Run([
                "wait 3",
                .. OnDevice.SignIn("copy8@example.com", "copy1234"),
                .. MyInvestment,
                "tap action_menu_button", "wait 1", "tap \"Equity Stop Loss\"", "wait 3", "type EquityNumericControl 1500", "wait 2",
                "tap Apply", OnDevice.WaitFor("tv_equity_stop_loss TextView \"1500.00\"")
            ]));

            Assert.Contains("tv_equity_stop_loss TextView \"1500.00\"", screen);
        }

        /// <summary>With Copying open before, a second investment (Euro Swing, beside Steady Trend) is listed as soon as it starts.</summary>
        [Fact]
        public void J59_MyInvestments_ListTheNewOneAndShowItsDetails()
        {
            var screen = OnDevice.LastScreen(OnDevice.Run([
                "wait 3",
                .. OnDevice.SignIn("copy5@example.com", "copy1234"),
                "tap CopyAppMenuItem", "wait 3", "tap main_screen_tab_layout#1", OnDevice.WaitFor("StrategyName_TextView TextView \"Steady Trend\""),
                "tap main_screen_tab_layout#0", OnDevice.WaitFor("\"Euro Swing\""), "tap StartClickableArea#3", "wait 3", "tap startOrRestartCopyingButton", "wait 3",
                "type numericEditText 300", "wait 2", "tap StartCopyingButton", OnDevice.WaitFor("You Have Successfully Started Copying"),
                "back", "wait 3", "tap main_screen_tab_layout#1", OnDevice.WaitFor("StrategyName_TextView TextView \"Euro Swing\""),
                "tap \"Euro Swing\"", OnDevice.WaitFor("tv_account_number")
            ]));

            Assert.Contains("v_toolbar_title TextView \"Euro Swing\"", screen);
            Assert.Matches(@"tv_account_number TextView ""900\d{4}""", screen);
        }

        [Fact]
        public void J59_EmailStatements_AreSwitchedOn()
        {
            var screen = OnDevice.LastScreen(OnDevice.Run([
                "wait 3",
                .. OnDevice.SignIn("copy9@example.com", "copy1234"),
                "tap CopyAppMenuItem", "wait 3", "tap main_screen_tab_layout#1", "wait 3", "tap toolbarItem_Button#1", "wait 1",
                "tap \"Email Alerts Email Statements\"", "wait 3", "tap touchOverlay", OnDevice.WaitFor("titleCheckBox CheckBox [x]")
            ]));

            Assert.Contains("titleCheckBox CheckBox [x]", screen);
        }
    }
}
