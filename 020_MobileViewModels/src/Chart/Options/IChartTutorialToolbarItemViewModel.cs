namespace Mobile.ViewModels.Chart.Options
{
    public interface IChartTutorialToolbarItemViewModel
    {
    }
}
