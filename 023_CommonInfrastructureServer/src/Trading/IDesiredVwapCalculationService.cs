/*
 * Computes a desired volume-weighted average price from a symbol, trade side, size and calculation
 * mode. The nullable result allows for the case where no price is produced.
 */
using Common.Domain;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trading.Parameters;

namespace Common.Infrastructure.Server.Trading;

public interface IDesiredVwapCalculationService
{
    decimal? CalculateDesiredVwap(ISymbol symbolModel, TradeSide tradeSide, Size size, VwapCalculationMode vwapCalculationMode);
}
