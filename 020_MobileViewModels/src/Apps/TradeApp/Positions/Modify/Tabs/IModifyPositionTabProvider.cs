/*
 * Supplies the modify-position tabs as an array of tab view models.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    using Mobile.ViewModels.Tabs;

    public interface IModifyPositionTabProvider
    {
        ITabViewModel[] Tabs { get; }
    }
}
