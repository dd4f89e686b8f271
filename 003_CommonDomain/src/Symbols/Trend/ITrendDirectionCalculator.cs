/*
 * Defines trend directions, and a calculator that compares a current quote with a new one when
 * either may be absent.
 */
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols.Trend
{
    public enum TrendDirection
    {
        Up,
        Down,
        Same,
        NoTrend
    }

    public interface ITrendDirectionCalculator
    {
        TrendDirection CalculateTrendDirection(Quote? currentQuote, Quote? newQuote);
	}
}
