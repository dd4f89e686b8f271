/*
 * Lot-based default size service. The persisted decimal is the Size quantity, bounded by the
 * symbol's LotsConstraints and rebuilt into a Size using the symbol's LotSize.
 */
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence
{
    /// <summary>
    /// Registered as one shared instance under ILotDefaultSizeService and built on the lot-specific
    /// persistence service.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ILotDefaultSizeService))]
    public class LotDefaultSizeService : AbstractDefaultSizeService, ILotDefaultSizeService
    {
        public LotDefaultSizeService(INewOrdersLotPersistenceService persistenceService) : base(persistenceService)
        {
        }

        protected override ISizeConstraints GetConstraints(ISymbol symbolModel)
        {
            return symbolModel.LotsConstraints;
        }

        protected override Size FromValueToSize(decimal value, ISymbol symbolModel)
        {
            // The symbol supplies the lot size, so the same stored quantity gives a
            // symbol-specific Size.
            return Size.FromQuantity(value, symbolModel.LotSize);
        }

        protected override decimal FromSizeToValue(Size size)
        {
            return size.Quantity;
        }
    }
}
