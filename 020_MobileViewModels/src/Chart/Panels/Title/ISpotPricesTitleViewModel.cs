namespace Mobile.ViewModels.Chart.Panels.Title
{
    /// <summary>
    /// Title of a panel that shows the symbol, its period and the spot prices.
    /// </summary>
    public interface ISpotPricesTitleViewModel : IPanelTitleViewModel
    {
    }
}
