using System;
using System.Linq;
using Xunit;

namespace Client.Tests.MobileDroid
{
    /// <summary>
    /// J70 (rate app) and J72's display-only parts, each with its own user of stubs/Server/data.json (password
    /// account1234). review70 holds a 1m EURUSD buy and a 1m sell opened a year ago, so closing both gives one deal
    /// with a profit far above the 100 USD threshold, whichever way the walk went.
    /// </summary>
    public class DisplayJobsTests
    {
        private static string[] SignedIn(string email, params string[] commands) =>
            new[] { "wait 3" }.Concat(OnDevice.SignIn(email, "account1234")).Append("wait 4").Concat(commands).ToArray();

        [Fact]
        public void J70_RateApp_AfterAProfitableCloseOpensTheStore()
        {
            var transcript = OnDevice.Run(SignedIn("review70@example.com", "tap btnNotNow", "wait 1",
                "tap DecoratedTabLayout#1", "wait 2", "tap close_positions_button", "wait 2", "tap closePositions", "wait 1",
                "tap ButtonOk", "wait 8", "tap yesButton", "wait 1"));

            Assert.Contains("descriptionTextView TextView \"Would You Like To Rate Product miriNex\"", transcript);
            Assert.Matches(@"^\[device\] open http://127\.0\.0\.1:\d+/store", transcript.Split("> tap yesButton\n").Last());
        }

        [Fact]
        public void J72_MaintenanceMode_CountsDownAndBackKeepsIt()
        {
            var period = $"\"Maintenance\": [{{ \"Start\": \"{DateTime.UtcNow.AddMinutes(-1):O}\", \"End\": \"{DateTime.UtcNow.AddMinutes(10):O}\" }}]";
            var transcript = OnDevice.RunWithOwnServer(data => data.Replace("\"Maintenance\": []", period),
                ["wait 3", .. OnDevice.SignIn("display72@example.com", "account1234", "MaintenanceModeView_Minutes"), "back", "wait 1"]);

            Assert.Matches("MaintenanceModeView_Minutes TextView \"0[5-9]\"", OnDevice.LastScreen(transcript));
        }

        [Fact]
        public void J72_InAppBrowser_ShowsTheKycDocumentExamples()
        {
            // The broker's KYC settings ask for an ID document (for every user: so on a server of its own); its info
            // button opens the examples page in the app's browser.
            var transcript = OnDevice.RunWithOwnServer(data => data.Replace("\"Format\": 1,", "\"Format\": 1, \"KycPerCountrySettingsSection\": { \"IsIDOrPassportEnabled\": true },"),
                SignedIn("browser72@example.com", "tap btnNotNow", "wait 1", "tap \"Navigate up\"",
                    "tap \"Fluid Onboarding Ribbon Activate Account\"", "wait 3", "tap view_profile_document_upload_info_button", OnDevice.WaitFor("Browser_WebView")));

            Assert.Matches("Browser_WebView WebView \"http://127\\.0\\.0\\.1:\\d+/kyc-examples\"", OnDevice.LastScreen(transcript));
        }

        [Fact]
        public void J72_NotificationsPanel_TapClosesTheCard()
        {
            var transcript = OnDevice.Run(SignedIn("display72@example.com", "tap btnNotNow", "wait 1",
                "tap DecoratedTabLayout#1", "wait 2", "tap close_button_imageview#1", "wait 1", "tap ButtonOk", "wait 2",
                "tap notifications_recyclerView#0", "wait 1"));

            Assert.Contains("NotificationTextTextView TextView \"Trading Your Request To Close Position 10k Of EURUSD", transcript);
            Assert.DoesNotContain("Orders Filled 0", transcript);
            Assert.DoesNotContain("NotificationTextTextView", OnDevice.LastScreen(transcript));
        }
    }
}
