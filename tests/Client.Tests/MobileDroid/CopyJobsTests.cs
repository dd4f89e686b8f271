using Xunit;

namespace Client.Tests.MobileDroid
{
    /// <summary>
    /// Copy trading (J52-J60): each test signs in its own user of the server stand-in (copyN@example.com), whose copy
    /// hub serves the strategies of stubs/Server/data.json CopyProviders and the user's followers (CopyFollowers).
    /// </summary>
    public class CopyJobsTests
    {
        [Fact]
        public void J52_Strategies_ListedBestRoiFirst()
        {
            var screen = OnDevice.LastScreen(OnDevice.Run([
                .. OnDevice.SignIn("copy1@example.com", "copy1234"),
                "tap CopyAppMenuItem",
                "wait 3"
            ]));

            Assert.Contains("\"Gold Scalper\"", screen);
            Assert.True(screen.IndexOf("Gold Scalper") < screen.IndexOf("Steady Trend"));
        }

        [Fact]
        public void J53_FavouriteStrategy_ShowsInFavorites()
        {
            var screen = OnDevice.LastScreen(OnDevice.Run([
                .. OnDevice.SignIn("copy2@example.com", "copy1234"),
                "tap CopyAppMenuItem",
                "wait 3",
                "tap ToggleIsFavoriteStatusImageButton#1",
                "wait 2",
                "tap main_screen_tab_layout#2",
                "wait 2"
            ]));

            Assert.Contains("\"Steady Trend\"", screen);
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
                "wait 3"
            ]));

            Assert.Contains("v_toolbar_title TextView \"Gold Scalper\"", screen);
            Assert.Contains("totalTrades TextView \"500\"", screen);
        }
    }
}
