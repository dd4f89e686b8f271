/*
 * Declares placing a trade for a symbol with optional stop loss and take profit prices, and
 * returns a promise of the result.
 */
using Common.Domain.Promises;
using Common.Domain.Sizes;
using Common.Domain.Symbols;

namespace Common.Domain.Targets
{
    public interface ITargetTradingService
    {
        Promise<PromiseResult> Trade(TradeSide tradeSide, ISymbol symbol, Size size, decimal? stopLossPrice,
            decimal? takeProfitPrice, bool isGuaranteedStopLoss, string methodName);
    }
}
