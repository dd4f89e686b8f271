/*
 * Drives the Android app with scripted device commands, one test per job. A script is an array of
 * command strings such as wait, tap, type and back, plus the waits built by OnDevice.WaitFor.
 * OnDevice.Run executes the script and returns its transcript, and OnDevice.LastScreen narrows
 * that transcript to the final screen. Assertions on the whole transcript catch things that were
 * shown along the way, while assertions on the last screen check where the app ended up.
 */
using System.Linq;
using Xunit;

namespace Client.Tests.MobileDroid
{
    /// <summary>
    /// The account jobs (J7-J16) on the device against the server stand-in, each with its own user of stubs/Server/data.json
    /// (accountsNN@example.com, NN the job's number).
    /// </summary>
    public class AccountsJobsTests
    {
        /// <summary>
        /// Every job starts the same way: a 3 s pause, the sign-in steps for the user named after
        /// the job number, and a 5 s pause, followed by the job's own commands.
        /// </summary>
        private static string[] SignedIn(int job, params string[] commands) =>
            new[] { "wait 3" }.Concat(OnDevice.SignIn($"accounts{job}@example.com", "accounts1234")).Append("wait 5").Concat(commands).ToArray();

        /// <summary>
        /// Goes up from the start screen and opens Manage Accounts; the jobs that begin there
        /// append their own steps to it.
        /// </summary>
        private static readonly string[] ManageAccounts = ["tap \"Navigate up\"", "tap \"Manage Accounts\"", "wait 1"];

        [Fact]
        public void J7_SwitchAccount_OpensTheChosenAccount()
        {
            // The WaitFor names the same text the assertion looks for, so the script waits for the
            // switch to land before the final screen is taken.
            var screen = OnDevice.LastScreen(OnDevice.Run(SignedIn(7, "tap content", "tap #1", OnDevice.WaitFor("LinkedTraderAccountLogin TextView \"Demo USD\""))));

            Assert.Contains("LinkedTraderAccountLogin TextView \"Demo USD\"", screen);
        }

        [Fact]
        public void J8_OpenDemoAccount_SignsIntoTheNewAccount()
        {
            // Creates a GBP demo account with 5000 and leverage 1:10, then sells from the second
            // watchlist row. Amounts use no-break spaces as thousands separators, so the balance
            // is matched as GBP, no-break space, 5, no-break space, 000.00.
            var transcript = OnDevice.Run(SignedIn(8, ManageAccounts.Concat(
            [
                "tap newDemoAccount", "wait 2", "tap create_demo_account_currency_spinner", "tap \"GBP\"", "type numericEditText 5000",
                "tap leverage_spinner", "tap \"1:10\"", "wait 1", "tap create_demo_account_button", "wait 8",
                "tap \"Navigate up\"", OnDevice.WaitFor("balanceValue TextView \"GBP\u00A05\u00A0000.00\""), "back",
                "tap SparkWatchlistItem_SellButton#2", OnDevice.WaitFor("Volume Est Sell Margin GBP"), "tap NewMarketOrderFragmentPlaceButton",
                OnDevice.WaitFor("Was Filled")
            ]).ToArray()));

            // GBPUSD's base asset is the account's: its margin is the volume / leverage, and the sell is filled at once. The fill's
            // notification closes 4 s after it shows (PopupNotificationService), and the device prints the screen once the app is idle
            // again, which under load may come later: the whole transcript is read, as for any notification.
            Assert.Contains("ExpectedMarginTextView TextView \"Volume Est Sell Margin GBP\u00A0100.00\"", transcript);
            // A 1k volume at 1:10 needs 1000 / 10 = 100 GBP of margin, which is the figure the
            // margin line must show.
            Assert.Contains("Your Request To SELL 1k Of GBPUSD Was Filled", transcript);
        }

        [Fact]
        public void J9_OpenLiveAccount_SignsIntoTheNewAccount()
        {
            // A new live account starts with no funds, so its balance reads EUR 0.00.
            var transcript = OnDevice.Run(SignedIn(9, ManageAccounts.Concat(
            [
                "tap newLiveAccount", "wait 2", "tap create_live_account_currency_spinner", "tap \"EUR\"", "tap leverage_spinner",
                "tap \"1:10\"", "wait 1", "tap create_live_account_button", "wait 8", "tap \"Navigate up\"",
                OnDevice.WaitFor("balanceValue TextView \"EUR\u00A00.00\"")
            ]).ToArray()));

            // The summary line belongs to the creation page, which is closed by the end of the
            // script, so it is matched in the whole transcript.
            Assert.Contains("create_live_account_balance_in_usd TextView \"Hedging, EUR, 1:10\"", transcript);
            Assert.Contains("balanceValue TextView \"EUR\u00A00.00\"", OnDevice.LastScreen(transcript));
        }

        [Fact]
        public void J10_ManageCredentials_OpensTheCIdPageOnTheDevice()
        {
            // Only the device's record of opening an http link is checked, not which page it
            // opens.
            var transcript = OnDevice.Run(SignedIn(10, ManageAccounts.Append("tap credentials").Append("wait 2").ToArray()));

            Assert.Contains("[device] open http", transcript);
        }

        [Fact]
        public void J11_RenameAndHideAccount_AreKeptByTheHub()
        {
            // Renames both accounts, hides the second one, then types a 200-character name into
            // the first. The last screen must keep the earlier rename, show Show Account for the
            // hidden account, and give the length error, since 200 is not less than 200.
            var screen = OnDevice.LastScreen(OnDevice.Run(SignedIn(11, ManageAccounts.Concat(
            [
                "tap tradingAccounts", "wait 1",
                "type AccountNameAppCompatEditText#0 My Live", "type AccountNameAppCompatEditText#1 Demo USD", "wait 1",
                "tap ToggleIsHiddenButton#1", "wait 1", "type AccountNameAppCompatEditText#0 " + new string('x', 200)
            ]).ToArray())));

            Assert.Contains("TitleTextView TextView \"Live - My Live\"", screen);
            Assert.Contains("ToggleIsHiddenButton Button \"Show Account\"", screen);
            Assert.Contains("error \"Account Name Should Contain Less Than 200 Symbols\"", screen);
        }

        [Fact]
        public void J12_LogOut_ReturnsToTheLoginScreen()
        {
            // The trade menu item must be absent, which shows that the signed-in screens are gone
            // and not just covered.
            var screen = OnDevice.LastScreen(OnDevice.Run(SignedIn(12, "tap \"Navigate up\"", "tap \"Log out\"", OnDevice.WaitFor("LoginButton"))));

            Assert.Contains("LoginButton", screen);
            Assert.DoesNotContain("TradeAppMenuItem", screen);
        }

        [Fact]
        public void J13_ConfirmEmail_SendsTheLink()
        {
            // Opens the second Settings tab and sends the link; afterwards the button must read
            // Link Sent and be disabled.
            var screen = OnDevice.LastScreen(OnDevice.Run(SignedIn(13,
                "tap \"Navigate up\"", "tap \"Settings\"", "wait 1", "tap main_screen_tab_layout#1", "wait 2", "tap SendConfirmationLinkButton", OnDevice.WaitFor("Link Sent"))));

            Assert.Contains("SendConfirmationLinkButton Button \"Link Sent\" (disabled)", screen);
        }

        [Fact]
        public void J14_RequestLeverageChange_SendsTheMessageInTheChat()
        {
            // The request must end up in the chat: the chat menu item is selected and the request
            // text is on the final screen.
            var screen = OnDevice.LastScreen(OnDevice.Run(SignedIn(14, "tap \"Navigate up\"", "tap \"Leverage Change Request\"", OnDevice.WaitFor("Request Higher Leverage\""))));

            Assert.Contains("ChatAppMenuItem TextView \"Chat\" (selected)", screen);
            Assert.Contains("Request Higher Leverage\"", screen);
        }

        [Fact]
        public void J15_OnboardingRibbon_AsksADraftProfileToActivateAndHides()
        {
            // Dismisses the first prompt with btnNotNow and then closes the ribbon, so its title
            // must appear in the transcript but not on the last screen.
            var transcript = OnDevice.Run(SignedIn(15, "tap btnNotNow", "wait 2", "tap view_elronex_fluid_support_onboarding_item_cancel_image_btn", "wait 1"));

            Assert.Contains("onboarding_item_title_text TextView \"Fluid Onboarding Ribbon Activate Account\"", transcript);
            Assert.DoesNotContain("onboarding_item_title_text", OnDevice.LastScreen(transcript));
        }

        [Fact]
        public void J16_SwitchSectionAndOpenAMenuRow()
        {
            // The Settings step changes the screen afterwards, so the selected chat item is
            // checked in the whole transcript.
            var transcript = OnDevice.Run(SignedIn(16, "tap ChatAppMenuItem", "wait 1", "tap \"Navigate up\"", "tap \"Settings\"", "wait 1"));

            Assert.Contains("ChatAppMenuItem TextView \"Chat\" (selected)", transcript);
            Assert.Contains("v_toolbar_title TextView \"Settings\"", OnDevice.LastScreen(transcript));
        }

        /// <summary>Back from Withdrawal returns to Deposit, back from Deposit to the trading screen; so on a second opening.
        /// demo@'s live account (5000102, EUR, a profile the stand-in validates) opens the embedded deposit page of its login.</summary>
        [Fact]
        public void J63_DepositAndWithdrawal_DemoMovesTheBalance_LiveOpensTheDepositPage()
        {
            var live = OnDevice.LastScreen(OnDevice.Run(["wait 3", .. OnDevice.SignIn("demo@example.com", "demo1234", OnDevice.Connected), "wait 5",
                "tap DepositAppMenuItem", OnDevice.WaitFor("DepositLiveView")]));
            // The trailing & makes kycStatus match exactly 2 rather than a longer value that
            // starts with 2.
            Assert.Contains("/deposit?account=5000102&currency=EUR&kycStatus=2&", live);

            // funds63's demo account holds USD 10000: +250, then -100. Amounts are shown with no-break spaces (006 MoneyFormatter).
            var transcript = OnDevice.Run(
            [
                "wait 3", .. OnDevice.SignIn("funds63@example.com", "funds1234"), "wait 5",
                "tap DepositAppMenuItem", "wait 3", "type numericEditText 250", "wait 1", "tap submitButton", "wait 3",
                "tap main_screen_tab_layout#1", "wait 3", "type numericEditText 100", "wait 1", "tap submitButton",
                OnDevice.WaitFor("availableForWithdrawalValue TextView \"USD\u00A010150.00\""),
                "back", "back", "tap DepositAppMenuItem", "wait 3", "back", "wait 1"
            ]);
            // Splitting at each command prompt gives one piece per command; the pieces that start
            // with back are the three back steps, in order.
            var backs = transcript.Split("\n> ").Where(step => step.StartsWith("back\n")).ToArray();

            // The balance is read from the last screen before the first back: 10000 + 250 − 100 =
            // 10150.
            Assert.Contains("availableForWithdrawalValue TextView \"USD\u00A010150.00\"", OnDevice.LastScreen(transcript[..transcript.IndexOf("\n> back", StringComparison.Ordinal)]));
            Assert.Equal(3, backs.Length);
            Assert.Contains("DepositDemoView", backs[0]);
            // backs[1..] covers both the second back and the back taken after Deposit is opened
            // again.
            Assert.All(backs[1..], step => Assert.Contains("TradeAppMenuItem TextView \"Trade\" (selected)", step));
        }
    }
}
