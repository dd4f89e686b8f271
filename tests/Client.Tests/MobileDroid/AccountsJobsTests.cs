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
            OnDevice.SignIn($"accounts{job}@example.com", "accounts1234").Append("wait 5").Concat(commands).ToArray();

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

    }
}
