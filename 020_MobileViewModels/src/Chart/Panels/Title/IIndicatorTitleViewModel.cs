namespace Mobile.ViewModels.Chart.Panels.Title
{
    /// <summary>
    /// Title of one indicator instance with its current values.
    /// </summary>
    public interface IIndicatorTitleViewModel : IPanelTitleViewModel
    {
    }
}
