namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    using Mobile.ViewModels.Tabs;

    /// <summary>
    /// One of the tabs of the modify-position page.
    /// </summary>
    public interface IModifyPositionTabViewModel : ITabViewModel
    {
    }
}
