/*
 * Extends a market order command with a base slippage price and a slippage value in pips.
 */
using Common.Domain.Trading;

namespace Common.Infrastructure.Server.Trading.Create;

public interface IMarketRangeOrderCommand : IMarketOrderCommand
{
    decimal BaseSlippagePrice { get; }

    decimal SlippageInPips { get; }
}
