/*
 * Maps a Theme to its chart color configuration.
 */
namespace Mobile.ViewModels.Chart.Colors
{
    public interface IColorConfigurationProvider
    {
        IChartColorConfiguration GetConfiguration(Theme theme);
    }
}
