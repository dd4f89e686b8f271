using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols.Trend
{
	/// <summary>
	/// A rise gives Up, a fall Down; no change, or a missing quote on either side, gives Same.
	/// </summary>
	public static class StaticTrendDirectionCalculator
	{
		public static TrendDirection CalculateTrendDirection(Quote? currentQuote, Quote? newQuote)
		{
			if (currentQuote == null || newQuote == null)
			{
				return TrendDirection.Same;
			}

			var difference = newQuote.Value.Value - currentQuote.Value.Value;
			if (difference > 0)
			{
				return TrendDirection.Up;
			}

			return difference < 0 ? TrendDirection.Down : TrendDirection.Same;
		}
	}
}
