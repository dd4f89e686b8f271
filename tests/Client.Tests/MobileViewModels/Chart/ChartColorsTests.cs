/*
 * Checks which theme the main-thread chart colors view model asks the color provider for. It asks
 * for dark only for a full-screen chart whose options carry the dark-theme flag, and for light
 * otherwise. ThemeOf builds the view model over fakes and returns the first argument of the first
 * GetConfiguration call, so the test relies on the constructor already asking for a configuration.
 */
using Client.Tests.Support;
using Mobile.Domain.Context;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Main;
using Xunit;

namespace Client.Tests.MobileViewModels.Chart
{
    /// <summary>
    /// On Android the chart options' dark-theme flag darkens the full-screen chart; smaller charts stay light.
    /// </summary>
    public class ChartColorsTests
    {
        private static Theme ThemeOf(ChartSize chartSize, ChartOption options)
        {
            var optionContext = Fake<IThreadSafeContext<ChartOption>>.Create((method, _) => method.Name == "get_MainThreadValue" ? options : null);
            var chartContext = Fake<IThreadSafeChartContext>.Create((method, _) => method.Name == "get_ChartOptionContext" ? optionContext.Instance : null);
            // The delegate returns whether the member is get_IsAndroid, so IsAndroid reads true
            // and every case runs as Android.
            var android = Fake<IPlatformKindProvider>.Create((method, _) => method.Name == "get_IsAndroid");
            var colors = Fake<IColorConfigurationProvider>.Create();

            new MainThreadChartColorsViewModel(chartSize, chartContext.Instance, colors.Instance, android.Instance,
                Fake<IApplicationThemeForMainThreadProvider>.Create().Instance);

            return (Theme)colors.CallsOf(nameof(IColorConfigurationProvider.GetConfiguration))[0][0];
        }

        [Fact]
        public void DarkThemeOption_DarkensTheFullScreenChartOnly()
        {
            Assert.Equal(Theme.Dark, ThemeOf(ChartSize.FullScreen, ChartOption.DarkThemeForFullScreenChart));
            // With default options the full-screen chart stays light, and an embedded chart stays
            // light even with the flag set.
            Assert.Equal(Theme.Light, ThemeOf(ChartSize.FullScreen, default));
            Assert.Equal(Theme.Light, ThemeOf(ChartSize.Embedded, ChartOption.DarkThemeForFullScreenChart));
        }
    }
}
