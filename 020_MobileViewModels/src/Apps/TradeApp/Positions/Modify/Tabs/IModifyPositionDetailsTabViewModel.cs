/*
 * The details tab of the modify position screen, with no members of its own.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    public interface IModifyPositionDetailsTabViewModel : IModifyPositionTabViewModel
    {
    }
}
