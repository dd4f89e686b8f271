/*
 * Builds create-order view parameters that open the limit tab without a symbol, because SymbolName
 * is never assigned in the initializer.
 */
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Positions.ParametersFactory;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.ParametersFactory
{
    public class NotSpecifiedSymbolCreateLimitOrderParametersFactory : ICreateLimitOrderParametersFactory
    {
        public CreateOrderViewModelParameters Create()
        {
            return new CreateOrderViewModelParameters
            {
                DesiredTabKind = CreateOrderTabKind.Limit
            };
        }
    }
}
