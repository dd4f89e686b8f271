/*
 * The main orders tab's own type; everything comes from the orders tab contract.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    public interface IMainOrdersTabViewModel : IOrdersTabViewModel
    {
    }
}
