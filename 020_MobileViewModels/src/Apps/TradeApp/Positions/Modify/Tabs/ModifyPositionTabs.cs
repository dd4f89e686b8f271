/*
 * Names the four modify-position tabs: Modify, Protect, Details and Chart.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    public enum ModifyPositionTabs
    {
        Modify,
        Protect,
        Details,
        Chart,
    }
}
