using System.Text.RegularExpressions;
using Xunit;

namespace Client.Tests.MobileDroid
{
    /// <summary>
    /// History and events (J37-J40): each test signs in its own user of the server stand-in, whose past trades and
    /// transfers (stubs/Server/data.json PastTrades, PastTransfers, PastBonuses) the stand-in turns into deals and
    /// balance changes at the walk's prices.
    /// </summary>
    public class HistoryJobsTests
    {
        /// <summary>The Bonuses tab shows only for an account with a bonus (transactions@'s welcome bonus of 150).</summary>
        [Fact]
        public void J38_TransactionsAndBonuses_ListTheDepositTheWithdrawalAndTheBonus()
        {
            var transcript = OnDevice.Run([
                .. OnDevice.SignIn("transactions@example.com", "history1234"),
                "tap DecoratedTabLayout#5",
                OnDevice.WaitFor("Withdrawal to bank"),
                "tap DecoratedTabLayout#6",
                OnDevice.WaitFor("Welcome bonus")
            ]);

            Assert.Contains("First deposit", transcript);
            Assert.Contains("\"-2000.00\"", transcript);
            Assert.Contains("Withdrawal to bank", transcript);
            var bonuses = OnDevice.LastScreen(transcript);
            Assert.Contains("externalNoteTextView TextView \"Welcome bonus\"", bonuses);
            Assert.Contains("totalBonusTextView TextView \"USD\u00a0150.00\"", bonuses);
        }

        [Fact]
        public void J37_History_OpensTheDealWithItsOpeningDeal()
        {
            var screen = OnDevice.LastScreen(OnDevice.Run(["wait 3", .. OnDevice.SignIn("history@example.com", "history1234", OnDevice.Connected),
                "tap DecoratedTabLayout#4", OnDevice.WaitFor("text_history_symbol"), "tap HistoryListView#1",
                OnDevice.WaitFor("offsettedDealIdHyperlink")]));

            Assert.Contains("v_toolbar_title TextView \"DID 3006061004\"", screen);
            Assert.Contains("offsettedDealIdHyperlink HyperlinkView \"DID 3006061003\"", screen);
            Assert.Contains("\"03/12/2026 10:00:00.000 (UTC+0)\"", screen);
            // 10 XAU closed at the walk's 2279.63: its closing and filled volume in US dollars.
            Assert.Contains("\"USD\u00a022\u00a0796.30\"", screen);
        }

        /// <summary>A deposit made once the feed is loaded joins it (it ended the app when it took a calendar item's id); the feed
        /// is seen again after signing in again, as the funds screen has no way back to it.</summary>
        [Fact]
        public void J39_EventsFeed_ShowsTheAccountsEventsNewestFirst_ANewDepositFirst()
        {
            var screen = OnDevice.LastScreen(OnDevice.Run(["wait 3", .. OnDevice.SignIn("events@example.com", "history1234"), "tap BlotterAppMenuItem",
                OnDevice.WaitFor("Account Created"), "tap \"Navigate up\"", "tap \"Deposit Menu Title\"", "type numericEditText 250",
                "tap submitButton", OnDevice.WaitFor("Deposited To Your Demo Account"), "tap \"Navigate up\"", "tap \"Log out\"",
                .. OnDevice.SignInAgain("events@example.com", "history1234"), "tap BlotterAppMenuItem", OnDevice.WaitFor("Account Created")]));

            Assert.Matches(new Regex("Deposit Successful(.|\\n)*GBPUSD Position Closed(.|\\n)*Deposit Successful(.|\\n)*Account Created"), screen);
            Assert.DoesNotContain("Loading More Events", screen);
        }

        [Fact]
        public void J40_FilterTheFeed_LeavesOutTheUncheckedDeposits()
        {
            var screen = OnDevice.LastScreen(OnDevice.Run(["wait 3", .. OnDevice.SignIn("eventfilter@example.com", "history1234"),
                "tap BlotterAppMenuItem", "tap toolbarItem_Button", "tap \"Deposit As Noun\"", "back",
                OnDevice.WaitFor("Account Created Item View Model Title")]));

            Assert.Contains("text_blotter_item_title TextView \"Account Created Item View Model Title Demo 3006064\"", screen);
            Assert.DoesNotContain("Deposit Successful", screen);
        }
    }
}
