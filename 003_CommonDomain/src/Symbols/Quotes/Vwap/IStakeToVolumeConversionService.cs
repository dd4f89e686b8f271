/*
 * Converts a stake to a volume for a symbol, given an optional exchange rate; the result may be
 * null.
 */
namespace Common.Domain.Symbols.Quotes.Vwap
{
    public interface IStakeToVolumeConversionService
    {
        decimal? Convert(ISymbol symbolModel, decimal stake, decimal? quoteToDepositExchangeRate);
    }
}
