/*
 * Single-instance injectable wrapper that passes both nullable quotes unchanged to
 * StaticTrendDirectionCalculator and returns its result.
 */
using Common.Domain.Symbols.Quotes;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.Trend
{
	[Export(InstanceKind.Single, typeof(ITrendDirectionCalculator))]
	public class TrendDirectionCalculator : ITrendDirectionCalculator
	{
		public TrendDirection CalculateTrendDirection(Quote? currentQuote, Quote? newQuote)
		{
			return StaticTrendDirectionCalculator.CalculateTrendDirection(currentQuote, newQuote);
		}
	}
}
