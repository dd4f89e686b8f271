/*
 * Tests a week-second time against an interval with both ends included, so 100–200 accepts both
 * 100 and 200.
 */
namespace Common.Domain.Symbols
{
	public static class SymbolTradingIntervalExtensions
	{
		public static bool IsInside(this ISymbolTradingInterval interval, int serverUtcNowInWeekSeconds)
		{
			return interval.StartSecond <= serverUtcNowInWeekSeconds && serverUtcNowInWeekSeconds <= interval.EndSecond;
		}
	}
}
