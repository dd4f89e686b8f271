/*
 * Read-only description of one Autochartist pattern for a symbol. It gives the pattern type,
 * interval, link and end time, plus nullable metrics and levels that hold no value when not
 * supplied, and Fibonacci targets.
 */
using System;

namespace Mobile.Domain.Autochartist
{
	public interface IAutochartist
	{
		AutochartistType Type { get; }

		int Interval { get; }
				
		string SymbolAlias { get; }

		string Url { get; }

		DateTime? UtcPatternEndTime { get; }

		int? Direction { get; }

		int? Length { get; }

		double? VolumeIncrease { get; }

		double? PredictionPriceFrom { get; }

		string Pattern { get; }

		string TrendChange { get; }

		int? InitialTrend { get; }

		int? Uniformity { get; }

		int? Breakout { get; }

		int? Quality { get; }

		int? Clarity { get; }

		double? ResistanceLevel { get; }

		double? TimeSymmetry { get; }

		double? PriceSymmetry { get; }

		IFibonacciAutochartistTargets Targets { get; }
	}
}
