/*
 * Chooses which order-entry tab to open. A requested Market tab falls back to Limit while the
 * symbol status reports the market as not open, and every other request is returned unchanged. One
 * instance is shared per lifetime scope, and it reads the status value source each time it is
 * called.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Symbols.Status;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    [Export(InstanceKind.PerLifetimeScope, typeof(ICreateOrderSelectedTabProvider))]
    public class CreateOrderSelectedTabProvider : ICreateOrderSelectedTabProvider
    {
        private readonly ISymbolStatusContextValueSource _symbolStatusContextValueSource;

        public CreateOrderSelectedTabProvider(
            ISymbolStatusContextValueSource symbolStatusContextValueSource)
        {
            _symbolStatusContextValueSource = symbolStatusContextValueSource;
        }

        public CreateOrderTabKind GetSelectedTabKind(CreateOrderTabKind desiredTabKind)
        {
            if (desiredTabKind == CreateOrderTabKind.Market && _symbolStatusContextValueSource.Value.IsMarketOpen == false)
            {
                return CreateOrderTabKind.Limit;
            }

            return desiredTabKind;
        }
    }
}
