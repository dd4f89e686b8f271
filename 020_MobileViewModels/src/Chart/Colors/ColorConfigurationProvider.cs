/*
 * Maps a theme to its chart palette: Light selects the light configuration, and every other Theme
 * value, not only Dark, selects the dark one.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Colors
{
    [Export(InstanceKind.Single, "Chart", typeof(IColorConfigurationProvider))]
    public class ColorConfigurationProvider : IColorConfigurationProvider
    {
        private readonly IChartDarkThemeConfiguration _darkConfiguration;
        private readonly IChartLightThemeConfiguration _lightConfiguration;

        public ColorConfigurationProvider(IChartLightThemeConfiguration lightConfiguration,
            IChartDarkThemeConfiguration darkConfiguration)
        {
            _lightConfiguration = lightConfiguration;
            _darkConfiguration = darkConfiguration;
        }

        /// <summary>
        /// The cast gives the conditional a common result type, because the two configuration
        /// interfaces differ.
        /// </summary>
        public IChartColorConfiguration GetConfiguration(Theme theme) =>
            theme != Theme.Light ? (IChartColorConfiguration)_darkConfiguration : _lightConfiguration;
    }
}
