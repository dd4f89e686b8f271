/*
 * Builds create-order parameters that open the Market tab; every other parameter keeps its
 * default, so no symbol is preset.
 */
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ParametersFactory;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.ParametersFactory
{
    public class NotSpecifiedSymbolMarketOrderParametersFactory : ICreateMarketOrderViewModelParametersFactory
    {
        public CreateOrderViewModelParameters Create()
        {
            return new CreateOrderViewModelParameters
            {
                DesiredTabKind = CreateOrderTabKind.Market
            };
        }
    }
}
