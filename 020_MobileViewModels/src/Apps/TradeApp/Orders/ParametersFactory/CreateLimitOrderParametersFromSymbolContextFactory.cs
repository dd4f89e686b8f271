/*
 * Builds create-order view parameters that open the limit tab with the symbol taken from the
 * injected symbol context. The symbol name is read on each Create call, so later changes to the
 * context show up in later parameter objects.
 */
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Positions.ParametersFactory;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.ParametersFactory
{
    public class CreateLimitOrderParametersFromSymbolContextFactory : ICreateLimitOrderParametersFactory
    {
        private readonly ISymbolContext _symbolContext;

        public CreateLimitOrderParametersFromSymbolContextFactory(ISymbolContext symbolContext)
        {
            _symbolContext = symbolContext;
        }

        public CreateOrderViewModelParameters Create()
        {
            return new CreateOrderViewModelParameters
            {
                SymbolName = _symbolContext.Value.Name,
                DesiredTabKind = CreateOrderTabKind.Limit
            };
        }
    }
}
