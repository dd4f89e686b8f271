/*
 * Types the dark theme as a chart color configuration with no members added.
 */
namespace Mobile.ViewModels.Chart.Colors
{
    public interface IChartDarkThemeConfiguration : IChartColorConfiguration
    {
    }
}
