/*
 * Types the light theme as a chart color configuration, adding no members.
 */
namespace Mobile.ViewModels.Chart.Colors
{
    public interface IChartLightThemeConfiguration : IChartColorConfiguration
    {
    }
}
