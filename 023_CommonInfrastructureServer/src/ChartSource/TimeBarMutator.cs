/*
 * Updates a trend bar with a new quote by returning a new bar, since only the bid moves prices.
 * With High 1.2, Low 1.1, volume 10, bid 1.25 and an ask, the result is High 1.25, Close 1.25,
 * volume 12.
 */
using System;
using Common.Domain.TrendBars;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.ChartSource
{
	[Export(InstanceKind.Single, typeof(ITimeBarMutator))]
	public class TimeBarMutator : ITimeBarMutator
	{
		public TrendBar ApplyQuotes(TrendBar trendBar, decimal? bid, decimal? ask)
		{
			// A quote without a bid still counts as one tick, but all prices stay unchanged.
			if (bid == null)
				return new TrendBar(trendBar.OpenDateTime, trendBar.Open, trendBar.High, trendBar.Low, trendBar.Close, checked(trendBar.TickVolume + 1));

			var quoteAsDouble = (double) bid.Value;
			var newHigh = Math.Max(trendBar.High, quoteAsDouble);
			var newLow = Math.Min(trendBar.Low, quoteAsDouble);
			var newTickVolume = checked(trendBar.TickVolume + 1);

			// A quote with both sides counts as two ticks of volume.
			if (ask != null)
				newTickVolume = checked(newTickVolume + 1);

			return new TrendBar(trendBar.OpenDateTime, trendBar.Open, newHigh, newLow, quoteAsDouble, newTickVolume);
		}
	}
}
