using System.Linq;
using Xunit;

namespace Client.Tests.MobileDroid
{
    /// <summary>
    /// J2-J6 (social sign-in, sign-up, forgotten password, app language, EULA) and J65-J67 (settings kept after the app
    /// is started again), each with its own user of stubs/Server/data.json (password account1234); the Google and
    /// Facebook users are the device's own accounts (stubs/GooglePlayServices, stubs/Xamarin.Facebook).
    /// The runs that act on the first screen let the app finish its start first ("wait 3").
    /// </summary>
    public class AccountJobsTests
    {
        private static string[] SignedIn(string email, params string[] commands) =>
            OnDevice.SignIn(email, "account1234").Append("wait 2").Concat(commands).ToArray();

        private static readonly string[] Settings = ["tap \"Navigate up\"", "tap \"Settings\"", "wait 1"];

        [Fact]
        public void J5_PickLanguage_IsShownAndKept()
        {
            var install = OnDevice.NewInstall();
            OnDevice.Run(install, "tap backgroundView", "tap LanguagesList#8", "wait 1");

            Assert.Contains("textView_title TextView \"Deutsch\"", OnDevice.Run(install, "wait 1"));
        }

        [Fact]
        public void J6_AcceptEula_ClosesTheDialogOnceTheHubKeepsIt()
        {
            var transcript = OnDevice.Run(SignedIn("eula@example.com", "tap MoreDetailsButton", "tap AcknowledgeAndContinueButton", "wait 2"));

            Assert.Contains("[device] open http://127.0.0.1:", transcript);
            Assert.DoesNotContain("AcknowledgeAndContinueButton", OnDevice.LastScreen(transcript));
        }

        [Fact]
        public void J65_GeneralSettings_AreKeptAfterARestart()
        {
            var install = OnDevice.NewInstall();
            // Choosing a language restarts the app (DroidLanguageSwitchHandler), after saving the settings.
            OnDevice.Run(install, SignedIn("settings@example.com", Settings.Concat([
                "tap GeneralSettingsView_TimezoneSpinner", "tap \"UTC+3:00\"", "tap GeneralSettingsView_StatusPanelSwitch",
                "tap GeneralSettingsView_SparkChartPeriodSpinner", "tap \"Past Week H 3\"",
                "tap GeneralSettingsView_LanguageSpinner", "tap \"Deutsch\""]).ToArray()));

            var screen = OnDevice.LastScreen(OnDevice.Run(install, new[] { "wait 3" }.Concat(Settings).ToArray()));

            Assert.Contains("TextView \"UTC+3:00\"", screen);
            Assert.Contains("GeneralSettingsView_StatusPanelSwitch SwitchCompat [ ]", screen);
            Assert.Contains("TextView \"Past Week H 3\"", screen);
            Assert.Contains("TextView \"Deutsch\"", screen);
        }

        [Fact]
        public void J66_QuickTradeDefaults_AreKeptAfterARestart()
        {
            var install = OnDevice.NewInstall();
            var first = OnDevice.Run(install, SignedIn("quicktrade@example.com", Settings.Concat([
                "tap main_screen_tab_layout#3", "tap \"Take Profit\"", "type editText 0", "type editText 25", "tap \"Market Range\"",
                "tap QuickTradeSettingsView_EnableSingleTapSwitcher", "wait 1"]).ToArray()));

            var screen = OnDevice.LastScreen(OnDevice.Run(install, new[] { "wait 3" }.Concat(Settings)
                .Concat(["tap main_screen_tab_layout#3", "tap QuickTradeSettingsView_EnableSingleTapSwitcher", "wait 1"]).ToArray()));

            // A take profit of 0 pips gets the validator's error.
            Assert.Contains("editText DecoratedEditText error \"The Minimum Value Is 0.1\"", first);
            Assert.Contains("isEnableCheckBox CheckBox \"Take Profit\" [x]", screen);
            Assert.Contains("editText AppCompatEditText \"25\"", screen);
            Assert.Contains("cb_market_range_enabled CheckBox \"Market Range\" [x]", screen);
        }

    }
}
