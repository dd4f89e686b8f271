using System.Linq;
using Xunit;

namespace Client.Tests.MobileDroid
{
    /// <summary>
    /// J65 (the app's language), J67 (lots/units per asset class, kept after the app is left and started again), J68 (server parameters, in a dev
    /// build), J69 (app tutorial), J70 (troubleshooting report), J71 (test tools, in a dev build) and J72 (the balance
    /// line, display only), each with its own user of
    /// stubs/Server/data.json (password account1234).
    /// </summary>
    public class SettingsJobsTests
    {
        private static string[] SignedIn(string email, params string[] commands) =>
            new[] { "wait 3" }.Concat(OnDevice.SignIn(email, "account1234")).Append("wait 2").Concat(commands).ToArray();

        /// <summary>Choosing another language restarts the app (its process killed, the launch intent sent first): it comes
        /// back on the same install, signed in, in that language.</summary>
        [Fact]
        public void J65_ChooseAnotherLanguage_TheAppComesBackInIt()
        {
            var transcript = OnDevice.Run(SignedIn("language65@example.com", "tap \"Navigate up\"", "tap \"Settings\"",
                "tap GeneralSettingsView_LanguageSpinner", "tap \"Deutsch\"", OnDevice.WaitFor(OnDevice.Connected, 60), "tap \"Navigate up\"",
                "tap \"Settings\"", OnDevice.WaitFor("TextView \"Deutsch\"")));

            Assert.Contains("[device] app process killed; started again", transcript);
            Assert.Contains("GeneralSettingsView_LanguageSpinner BindableSpinner\n              TextView \"Deutsch\"", OnDevice.LastScreen(transcript));
        }

        [Fact]
        public void J67_LotsOrUnitsPerAssetClass_AreKeptAfterLeavingTheApp()
        {
            var install = OnDevice.NewInstall();
            // Leaving the app (quit) sends it to the background, where it saves its settings.
            OnDevice.Run(install, SignedIn("lots@example.com", "tap \"Navigate up\"", "tap \"Settings\"", "wait 1",
                "tap main_screen_tab_layout#2", "tap AssetClassOptionSpinner#1", "tap \"Lots In Plural\"", "quit"));

            var screen = OnDevice.LastScreen(OnDevice.Run(install, "wait 3", "tap \"Navigate up\"", "tap \"Settings\"", "wait 1",
                "tap main_screen_tab_layout#2", OnDevice.WaitFor("Lots In Plural")));

            Assert.Contains("TextView \"Lots In Plural\"", screen);
        }

        [Fact]
        public void J68_ServerParameters_AreKeptAfterLeavingTheApp_AndReset()
        {
            // A dev build (test tools shown): the connection settings are an item of the test tools. A port field takes
            // digits only (the letter typed is not taken); the server stand-in listens on 127.0.0.1 alone, so at the
            // address typed, 127.0.0.2, the trading connection is refused until the reset. The tutorial is declined: while
            // it is offered, each attempt to connect closes the side menu.
            var install = OnDevice.NewInstall();
            var first = OnDevice.RunDevBuild(install, SignedIn("serverparams68@example.com", "tap btnNotNow", "tap \"Navigate up\"", "wait 1",
                "tap \"Connection settings\"", "wait 2", "tap use_custom_cserver_settings_switch", "wait 1",
                "type plant_id_editText myplant", "type cserver_port_editText 50x35", "type server_uri_editText 127.0.0.2", "wait 1", "quit"));

            var transcript = OnDevice.RunDevBuild(install, "wait 3", OnDevice.WaitFor("TradeAppMenuItem", 60), OnDevice.WaitFor(OnDevice.Connected, 15),
                "tap \"Navigate up\"", "tap \"Connection settings\"", "wait 2", "tap reset_connection_settings", "wait 1", "back",
                OnDevice.WaitFor(OnDevice.Connected));

            Assert.DoesNotContain("cserver_port_editText EditText \"50x", first);
            Assert.Contains("v_header_text_connecting TextView \"No Connection View Connecting\"",
                OnDevice.LastScreen(transcript.Split("> tap \"Navigate up\"")[0]));
            Assert.Contains("server_uri_editText EditText \"127.0.0.2\"", transcript);
            Assert.Contains("plant_id_editText EditText \"myplant\"", transcript);
            Assert.Contains("plant_id_editText EditText \"local\" (disabled)", transcript);
            Assert.Contains(OnDevice.Connected + " TextView", OnDevice.LastScreen(transcript));
        }

        [Fact]
        public void J69_StartTutorial_ShowsItsFirstStep()
        {
            var transcript = OnDevice.Run(SignedIn("tutorial69@example.com", "tap btnStartTutorial", "wait 1"));

            Assert.Contains("btnStartTutorial Button \"Start Tutorial\"", transcript);
            Assert.Contains("textView TextView \"Tutorial This Is List Of Available Symbols For You To Choose From And Trade\"",
                OnDevice.LastScreen(transcript));
        }

        /// <summary>Submitting posts the report to the settings' troubleshooting address, where the server stand-in keeps it.</summary>
        [Fact]
        public void J70_SevenTapsOnTheLogo_AskToSendTheTroubleshootingReport()
        {
            var transcript = OnDevice.Run(new[] { "wait 3" }.Concat(Enumerable.Repeat("tap LogoImageView", 7)).Concat(new[] { "tap ButtonOk", "wait 3" }).ToArray());

            Assert.Contains("Title TextView \"Troubleshooting Title\"", transcript);
            Assert.Contains("ButtonOk Button \"Troubleshooting Submit\"", transcript);
            Assert.Contains("Troubleshooting information", OnDevice.Reports());
        }

        [Fact]
        public void J71_TestTools_CopyTheStartupReport_ShareTheBugTemplateLink_AndListTheLoadedFeatures()
        {
            var transcript = OnDevice.RunDevBuild(OnDevice.NewInstall(), SignedIn("testtools71@example.com", "tap \"Navigate up\"",
                "wait 1", "tap \"Startup Report\"", "wait 2", "tap main_screen_tab_layout#5", "wait 2",
                "tap StartupPerformanceTestToolFullLogTabView_FullLogCopyToClipboardButton", "wait 1", "back", "wait 1",
                "tap \"Navigate up\"", "wait 1", "tap \"Share Bug Template\"", "wait 1",
                "tap \"Navigate up\"", "wait 1", "tap \"Feature Monitor\"", OnDevice.WaitFor("FeatureMonitorItemView_FeatureNameTextView")));

            Assert.Contains("[device] clipboard Total: ", transcript);
            Assert.Contains("[device] share text/plain https://tracker.example/newIssue?", transcript);
            // The feature monitor lists the test tools' feature, loaded at start.
            Assert.Contains("FeatureMonitorItemView_FeatureNameTextView TextView \"TestTools\"", OnDevice.LastScreen(transcript));
        }

        [Fact]
        public void J72_BalanceLine_ShowsTheAccountsBalanceAndEquity()
        {
            var screen = OnDevice.LastScreen(OnDevice.Run(SignedIn("balance72@example.com", "tap \"Navigate up\"",
                OnDevice.WaitFor("equityValue TextView \"USD\u00a012"))));

            // The amounts are written with no-break spaces.
            Assert.Contains("balanceValue TextView \"USD\u00a012\u00a0345.67\"", screen);
            Assert.Contains("equityValue TextView \"USD\u00a012\u00a0345.67\"", screen);
        }
    }
}
