using Xunit;

namespace Client.Tests.MobileDroid
{
    /// <summary>
    /// The start as the README gives it, and J1 (sign in): on a first run (a new install) the sign-up screen; signing in
    /// with a user of the server stand-in opens the trading screen, a wrong password gets the app's message.
    /// </summary>
    public class AppStartTests
    {
        [Fact]
        public void FirstRun_ShowsTheSignUpScreen()
        {
            var screen = OnDevice.Run();

            Assert.Contains("--- MainActivity ---", screen);
            Assert.Contains("PasswordDecoratedEditText", screen);
            Assert.Contains("SignUpButton", screen);
            Assert.Contains("LogInClickableTextView", screen);
        }

        [Fact]
        public void SignIn_OpensTheTradingScreen()
        {
            var screen = OnDevice.LastScreen(OnDevice.Run(OnDevice.SignIn("demo@example.com", "demo1234")));

            Assert.Contains("TradeAppMenuItem", screen);
            Assert.Contains("\"Watchlists\"", screen);
        }

        /// <summary>The dialog takes the touches: the sign-in screen under it takes no typing or tap.</summary>
        [Fact]
        public void SignIn_WithAWrongPassword_IsRefusedWithTheAppsMessage()
        {
            var screen = OnDevice.LastScreen(OnDevice.Run([.. OnDevice.SignIn("demo@example.com", "wrong-password", "Incorrect Credentials"),
                "type PasswordDecoratedEditText demo1234", "tap LoginButton", "wait 3"]));

            Assert.Contains("Incorrect Credentials", screen);
            Assert.DoesNotContain("TradeAppMenuItem", screen);
        }
    }
}
