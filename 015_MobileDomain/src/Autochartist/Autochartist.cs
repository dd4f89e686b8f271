/*
 * Immutable record of one pattern result. The constructor copies each argument into a get-only
 * property, and no value changes after creation. Most numeric fields are nullable, so a result may
 * omit any of them. Strings and Targets are stored as passed, with no validation or defaults, so a
 * null argument stays null.
 */
using System;

namespace Mobile.Domain.Autochartist
{
	public class Autochartist : IAutochartist
	{
		public Autochartist(AutochartistType type, int interval, string symbolAlias, string url, DateTime? utcPatternEndTime, int? direction, int? length,
			double? volumeIncrease, double? predictionPriceFrom, string pattern, string trendChange, int? initialTrend, int? uniformity, int? breakout, int? quality,
			int? clarity, double? resistanceLevel, double? timeSymmetry, double? priceSymmetry, IFibonacciAutochartistTargets targets)
		{
			Type = type;
			Interval = interval;
			SymbolAlias = symbolAlias;
			Url = url;
			UtcPatternEndTime = utcPatternEndTime;
			Direction = direction;
			Length = length;
			VolumeIncrease = volumeIncrease;
			PredictionPriceFrom = predictionPriceFrom;
			Pattern = pattern;
			TrendChange = trendChange;
			InitialTrend = initialTrend;
			Uniformity = uniformity;
			Breakout = breakout;
			Quality = quality;
			Clarity = clarity;
			ResistanceLevel = resistanceLevel;
			TimeSymmetry = timeSymmetry;
			PriceSymmetry = priceSymmetry;
			Targets = targets;
		}

		public AutochartistType Type { get; }
		public int Interval { get; }
		public string SymbolAlias { get; }
		public string Url { get; }
		/// <summary>
		/// No time-zone conversion happens here; the value is UTC only if the caller supplies it
		/// that way.
		/// </summary>
		public DateTime? UtcPatternEndTime { get; }
		public int? Direction { get; }
		public int? Length { get; }
		public double? VolumeIncrease { get; }
		public double? PredictionPriceFrom { get; }
		public string Pattern { get; }
		public string TrendChange { get; }
		public int? InitialTrend { get; }
		public int? Uniformity { get; }
		public int? Breakout { get; }
		public int? Quality { get; }
		public int? Clarity { get; }
		public double? ResistanceLevel { get; }
		public double? TimeSymmetry { get; }
		public double? PriceSymmetry { get; }
		/// <summary>
		/// May be null; no empty substitute object is created.
		/// </summary>
		public IFibonacciAutochartistTargets Targets { get; }
	}
}
