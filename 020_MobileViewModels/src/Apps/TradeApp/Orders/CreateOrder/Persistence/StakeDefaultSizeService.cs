/*
 * Stake form of the default-size service: it stores values through the stake persistence service
 * and provides the symbol's stake constraints. It converts between stored decimals and Size values
 * as stakes.
 */
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence
{
    [Export(InstanceKind.Single, typeof(IStakeDefaultSizeService))]
    public sealed class StakeDefaultSizeService : AbstractDefaultSizeService, IStakeDefaultSizeService
    {
        public StakeDefaultSizeService(INewOrdersStakePersistenceService persistenceService) : base(
            persistenceService)
        {
        }

        protected override ISizeConstraints GetConstraints(ISymbol symbolModel)
        {
            return symbolModel.StakeConstraints;
        }

        protected override Size FromValueToSize(decimal value, ISymbol symbolModel)
        {
            // The symbol is not used because a stake needs no lot size to become a Size.
            return Size.FromStake(value);
        }

        protected override decimal FromSizeToValue(Size size)
        {
            return size.Stake;
        }
    }
}
