using System.Linq;
using Xunit;

namespace Client.Tests.MobileDroid
{
    /// <summary>
    /// J41-J48, the full-screen chart: opened from the first row of the watchlist (its spark chart). The first tool
    /// tapped offers the chart tutorial; "No thanks" is kept on the device. Settings and drawings are kept on the
    /// device: those checks run the app twice on one install.
    /// </summary>
    public class ChartJobsTests
    {
        private const string Password = "chart1234";

        private static string[] OpenChart(params string[] then) =>
            new[] { "wait 3", "tap SparkWatchlistItem_SparkCanvasView#1", "wait 2" }.Concat(then).ToArray();

        private static string[] SignInAndOpenChart(string email, params string[] then) =>
            OnDevice.SignIn(email, Password).Concat(OpenChart(then)).ToArray();

        /// <summary>A tool's first tap offers the tutorial; declining it lets the next tap through.</summary>
        private static string[] FirstTap(string id) => new[] { $"tap {id}", "tap no_thanks_button", $"tap {id}" };

        [Fact]
        public void J41_FullScreenChart_TimeFrameChosenIsKept()
        {
            var install = OnDevice.NewInstall();
            OnDevice.Run(install, SignInAndOpenChart("chart41@example.com",
                FirstTap("ChartFramePeriodTextView").Concat(new[] { "tap \"H4\"" }).ToArray()));

            var screen = OnDevice.LastScreen(OnDevice.Run(install, OpenChart()));

            Assert.Contains("ChartFramePeriodTextView TextView \"H4\"", screen);
        }

        [Fact]
        public void J42_Crosshair_DistanceMeasureShowsTheDistance()
        {
            var screen = OnDevice.LastScreen(OnDevice.Run(SignInAndOpenChart("chart42@example.com",
                FirstTap("CrosshairImageView").Concat(new[] { "tap DistanceMeasureOnImageView" }).ToArray())));

            Assert.Contains("DistanceMeasurePriceLabel", screen);
            Assert.Contains("DistanceMeasureOffImageView", screen);
        }

        [Fact]
        public void J43_Indicators_AddedIndicatorIsListed()
        {
            var screen = OnDevice.LastScreen(OnDevice.Run(SignInAndOpenChart("chart43@example.com",
                FirstTap("IndicatorImageView").Concat(new[]
                {
                    "tap searchTextView", "type search_text_view Relative", "tap filteredNameTextView#0", "back",
                    "longtap IndicatorImageView"
                }).ToArray())));

            Assert.Contains("Relative Strength Index", screen);
        }

        [Fact]
        public void J44_Drawings_AddedLineIsKept()
        {
            var install = OnDevice.NewInstall();
            OnDevice.Run(install, SignInAndOpenChart("chart44@example.com",
                FirstTap("DrawingImageView").Concat(new[] { "tap HorizontalLineImageView" }).ToArray()));

            var screen = OnDevice.LastScreen(OnDevice.Run(install, OpenChart("longtap DrawingImageView")));

            Assert.Contains("Horizontal Line", screen);
        }

        [Fact]
        public void J45_ChartOptions_SwitchedOffOptionIsKept()
        {
            var install = OnDevice.NewInstall();
            OnDevice.Run(install, SignInAndOpenChart("chart45@example.com",
                FirstTap("SettingsImageView").Concat(new[] { "longtap SettingsImageView", "tap Switch#0" }).ToArray()));

            var screen = OnDevice.LastScreen(OnDevice.Run(install, OpenChart("longtap SettingsImageView")));

            Assert.Contains("Switch SwitchCompat [ ]", screen);
        }

        [Fact]
        public void J46_TradingCentralTargets_OptionShownForTheSymbol()
        {
            var screen = OnDevice.LastScreen(OnDevice.Run(SignInAndOpenChart("chart46@example.com",
                FirstTap("SettingsImageView"))));

            Assert.Contains("chartOptionTargets", screen);
        }

        [Fact]
        public void J48_ChartTutorial_DeclinedIsNotOfferedAgain()
        {
            var install = OnDevice.NewInstall();
            var first = OnDevice.Run(install, SignInAndOpenChart("chart48@example.com", "tap PlotTypeImageView"));
            Assert.Contains("no_thanks_button", OnDevice.LastScreen(first));
            OnDevice.Run(install, OpenChart("tap PlotTypeImageView", "tap no_thanks_button"));

            var screen = OnDevice.LastScreen(OnDevice.Run(install, OpenChart("tap PlotTypeImageView")));

            Assert.DoesNotContain("no_thanks_button", screen);
            Assert.Contains("barsImageView", screen);
        }
    }
}
