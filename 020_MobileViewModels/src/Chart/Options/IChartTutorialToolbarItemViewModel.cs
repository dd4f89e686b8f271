using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Chart.Options
{
    /// <summary>
    /// Toolbar button of the chart settings page that starts the chart tutorial.
    /// </summary>
    public interface IChartTutorialToolbarItemViewModel : IToolbarItemViewModel
    {
    }
}
