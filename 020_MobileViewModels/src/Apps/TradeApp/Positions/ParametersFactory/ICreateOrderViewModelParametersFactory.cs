/*
 * Produces create-order view model parameters without taking any input.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions.ParametersFactory
{
    using Orders.CreateOrder;

    public interface ICreateOrderViewModelParametersFactory
    {
        CreateOrderViewModelParameters Create();
    }
}
