/*
 * Contract for building create order action button commands. Each overload takes its parameters in
 * a different form: from a parameters factory, as fixed parameters, or from a delegate that
 * produces them.
 */
using System;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Positions.ParametersFactory;
using Mobile.ViewModels.Main.ActionButton;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    public interface ICreateOrderActionButtonCommandFactory
    {
        ActionButtonCommand Create(ICreateOrderViewModelParametersFactory parametersFactory);
        ActionButtonCommand Create(CreateOrderViewModelParameters parameters);
        ActionButtonCommand Create(Func<CreateOrderViewModelParameters> parameters);
    }
}
