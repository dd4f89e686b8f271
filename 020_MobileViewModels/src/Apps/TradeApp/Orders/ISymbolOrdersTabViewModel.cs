/*
 * The symbol orders tab's own type; everything comes from the orders tab contract.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    public interface ISymbolOrdersTabViewModel : IOrdersTabViewModel
    {
    }
}
