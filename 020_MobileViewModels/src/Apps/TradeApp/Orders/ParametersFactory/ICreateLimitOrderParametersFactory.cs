/*
 * Limit order parameters factory; the base comes from the Positions parameters factory namespace,
 * nothing added.
 */
using Mobile.ViewModels.Apps.TradeApp.Positions.ParametersFactory;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.ParametersFactory
{
    public interface ICreateLimitOrderParametersFactory : ICreateOrderViewModelParametersFactory
    {
    }
}
