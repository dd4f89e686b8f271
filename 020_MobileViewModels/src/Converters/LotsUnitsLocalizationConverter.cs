/*
 * Names the unit a trading mode measures quantity in as localized text, and maps that text back to
 * the mode.
 */
using System;
using System.Globalization;
using Common.ViewModels.Services.AssetClass;
using MvvmCross.Platform.Converters;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Converters
{
	public class LotsUnitsLocalizationConverter : MvxValueConverter<AssetClassTradingMode, string>
	{
		protected override string Convert(AssetClassTradingMode value, Type targetType, object parameter, CultureInfo culture)
		{
			switch (value)
			{
				case AssetClassTradingMode.Lots:
					return MobileStrings.LotsInPlural;

				case AssetClassTradingMode.Units:
					return MobileStrings.Units;

				case AssetClassTradingMode.FakeSpreadBetting:
					return MobileStrings.Stakes;

				default:
					// Any other trading mode throws.
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		protected override AssetClassTradingMode ConvertBack(string value, Type targetType, object parameter, CultureInfo culture)
		{
			// Checks run in the order stakes, lots, units, so if two localized strings were
			// identical the earlier mode wins; a round trip holds only while the three strings
			// differ.
			if (value == MobileStrings.Stakes)
				return AssetClassTradingMode.FakeSpreadBetting;

			if (value == MobileStrings.LotsInPlural)
				return AssetClassTradingMode.Lots;

			if (value == MobileStrings.Units)
				return AssetClassTradingMode.Units;

			// Text matching none of the three strings, including null, throws.
			throw new ArgumentOutOfRangeException(nameof(value), value, null);
		}

		public static readonly LotsUnitsLocalizationConverter Instance = new LotsUnitsLocalizationConverter();
	}
}
