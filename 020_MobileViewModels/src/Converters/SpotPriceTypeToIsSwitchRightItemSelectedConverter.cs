/*
 * Maps the spot price type to a two-position switch, Bid as the left item (false) and Ask as the
 * right (true), with ConvertBack as the exact inverse so the binding can be two-way.
 */
using System;
using System.Globalization;
using Common.Domain.Symbols;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
	public class SpotPriceTypeToIsSwitchRightItemSelectedConverter : MvxValueConverter<SpotPriceType, bool>
	{
		protected override bool Convert(SpotPriceType value, Type targetType, object parameter, CultureInfo culture)
		{
			switch (value)
			{
				case SpotPriceType.Bid:
					return false;

				case SpotPriceType.Ask:
					return true;

				default:
					// Any other SpotPriceType throws.
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		protected override SpotPriceType ConvertBack(bool value, Type targetType, object parameter, CultureInfo culture)
		{
			// True always selects Ask and false selects Bid, so round trips are stable.
			return value ? SpotPriceType.Ask : SpotPriceType.Bid;
		}

		public static readonly SpotPriceTypeToIsSwitchRightItemSelectedConverter Instance = new SpotPriceTypeToIsSwitchRightItemSelectedConverter();
	}
}
