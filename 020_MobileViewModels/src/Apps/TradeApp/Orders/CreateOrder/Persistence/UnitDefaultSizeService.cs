/*
 * Unit form of the default-size service: it stores values through the volume persistence service
 * and provides the symbol's unit constraints. It converts between stored volumes and Size values
 * using the symbol's lot size.
 */
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.ViewModels.Orders.Create.Persistence;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence
{
    [Export(InstanceKind.Single, typeof(IUnitDefaultSizeService))]
    public sealed class UnitDefaultSizeService : AbstractDefaultSizeService, IUnitDefaultSizeService
    {
        public UnitDefaultSizeService(INewOrdersVolumePersistenceService persistenceService) : base(
            persistenceService)
        {
        }

        protected override ISizeConstraints GetConstraints(ISymbol symbolModel)
        {
            return symbolModel.UnitsConstraints;
        }

        protected override Size FromValueToSize(decimal value, ISymbol symbolModel)
        {
            // The stored value is a volume, and the symbol's LotSize goes with it into
            // Size.FromVolume.
            return Size.FromVolume(value, symbolModel.LotSize);
        }

        protected override decimal FromSizeToValue(Size size)
        {
            return size.Volume;
        }
    }
}
