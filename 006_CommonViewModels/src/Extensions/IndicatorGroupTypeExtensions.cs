/*
 * Maps each indicator group type to its localized display name; a value without a matching case
 * throws ArgumentException.
 */
namespace Common.ViewModels.Extensions
{
	using System;

	using Common.Indicators.Attributes;

	using Mobile.LocalizedStrings;
	using static Common.Indicators.Attributes.IndicatorGroupType;

	public static class IndicatorGroupTypeExtensions
	{
		public static string ToDisplayName(this IndicatorGroupType indicatorGroupType)
		{
			switch (indicatorGroupType)
			{
				case Custom: return MobileStrings.Custom;
				case Hidden: return MobileStrings.Hidden;
				case Oscillators: return MobileStrings.Oscillators;
				case Other: return MobileStrings.Other;
				case Trend: return MobileStrings.Trend;
				case Volatility: return MobileStrings.Volatility;
				case Volume: return MobileStrings.Volume;
			}

			// Reached for any value not matched above, including undefined values cast to the
			// enum.
			throw new ArgumentException($"Don't find localization string for {indicatorGroupType}");
		}
	}
}
