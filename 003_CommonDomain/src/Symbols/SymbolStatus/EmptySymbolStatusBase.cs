/*
 * Base for statuses that allow no trading. Market order creation, reversal and modification, and
 * pending order creation, all return false for either trade side.
 */
namespace Common.Domain.Symbols.SymbolStatus
{
    public abstract class EmptySymbolStatusBase : SymbolStatusBase
    {
        public override bool IsMarketOrderCreationAllowed(TradeSide tradeSide)
        {
            return false;
        }

        public override bool IsMarketOrderReverseAllowed(TradeSide tradeSide)
        {
            return false;
        }

        public override bool IsMarketOrderModificationAllowed(TradeSide tradeSide)
        {
            return false;
        }

        public override bool IsPendingOrderCreationAllowed(TradeSide tradeSide)
        {
            return false;
        }
    }
}
