/*
 * Formats a return that is already in percent, with two decimals, a plus sign on gains and a floor
 * of -99.99.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
	public class RoiValueInPercentToFormattedStringConverter : MvxValueConverter<decimal?, string>
	{
		protected override string Convert(decimal? value, Type targetType, object parameter, CultureInfo culture)
		{
			if (!value.HasValue)
			{
				return string.Empty;
			}

			// Clamps from below, so -150 shows as "-99.99%".
			var upperRestrictedValue = Math.Max(-99.99M, value.Value);

			var result = upperRestrictedValue == 0 ? "0.00%" : $"{upperRestrictedValue:N2}%";

			// The sign test uses the original value: 12.345 gives "+12.35%", with N2 following the
			// current culture's separators.
			if (value > 0)
			{
				return $"+{result}";
			}

			return result;
		}

		public static readonly RoiValueInPercentToFormattedStringConverter Instance = new RoiValueInPercentToFormattedStringConverter();
	}
}
