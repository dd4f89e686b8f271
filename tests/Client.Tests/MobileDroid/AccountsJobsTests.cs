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
        private static string[] SignedIn(int job, params string[] commands) =>
            new[] { "wait 3" }.Concat(OnDevice.SignIn($"accounts{job}@example.com", "accounts1234")).Append("wait 5").Concat(commands).ToArray();

        private static readonly string[] ManageAccounts = ["tap \"Navigate up\"", "tap \"Manage Accounts\"", "wait 1"];

        [Fact]
        public void J7_SwitchAccount_OpensTheChosenAccount()
        {
            var screen = OnDevice.LastScreen(OnDevice.Run(SignedIn(7, "tap content", "tap #1", "wait 3")));

            Assert.Contains("LinkedTraderAccountLogin TextView \"Demo USD\"", screen);
        }

        [Fact]
        public void J10_ManageCredentials_OpensTheCIdPageOnTheDevice()
        {
            var transcript = OnDevice.Run(SignedIn(10, ManageAccounts.Append("tap credentials").Append("wait 2").ToArray()));

            Assert.Contains("[device] open http", transcript);
        }

        [Fact]
        public void J11_RenameAndHideAccount_AreKeptByTheHub()
        {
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
            var screen = OnDevice.LastScreen(OnDevice.Run(SignedIn(12, "tap \"Navigate up\"", "tap \"Log out\"", "wait 2")));

            Assert.Contains("LoginButton", screen);
            Assert.DoesNotContain("TradeAppMenuItem", screen);
        }

        [Fact]
        public void J13_ConfirmEmail_SendsTheLink()
        {
            var screen = OnDevice.LastScreen(OnDevice.Run(SignedIn(13,
                "tap \"Navigate up\"", "tap \"Settings\"", "wait 1", "tap main_screen_tab_layout#1", "wait 2", "tap SendConfirmationLinkButton", "wait 2")));

            Assert.Contains("SendConfirmationLinkButton Button \"Link Sent\" (disabled)", screen);
        }

        [Fact]
        public void J14_RequestLeverageChange_SendsTheMessageInTheChat()
        {
            var screen = OnDevice.LastScreen(OnDevice.Run(SignedIn(14, "tap \"Navigate up\"", "tap \"Leverage Change Request\"", "wait 3")));

            Assert.Contains("ChatAppMenuItem TextView \"Chat\" (selected)", screen);
            Assert.Contains("Request Higher Leverage\"", screen);
        }

        [Fact]
        public void J15_OnboardingRibbon_AsksADraftProfileToActivateAndHides()
        {
            var transcript = OnDevice.Run(SignedIn(15, "tap btnNotNow", "wait 2", "tap view_elronex_fluid_support_onboarding_item_cancel_image_btn", "wait 1"));

            Assert.Contains("onboarding_item_title_text TextView \"Fluid Onboarding Ribbon Activate Account\"", transcript);
            Assert.DoesNotContain("onboarding_item_title_text", OnDevice.LastScreen(transcript));
        }

        [Fact]
        public void J16_SwitchSectionAndOpenAMenuRow()
        {
            var transcript = OnDevice.Run(SignedIn(16, "tap ChatAppMenuItem", "wait 1", "tap \"Navigate up\"", "tap \"Settings\"", "wait 1"));

            Assert.Contains("ChatAppMenuItem TextView \"Chat\" (selected)", transcript);
            Assert.Contains("v_toolbar_title TextView \"Settings\"", OnDevice.LastScreen(transcript));
        }

    }
}
