/*
 * Formats a return given as a rate, scaling by 100 before applying the same floor and sign rules
 * as the percent variant.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
	public class RoiValueInRateToFormattedStringConverter : MvxValueConverter<decimal?, string>
	{
		protected override string Convert(decimal? value, Type targetType, object parameter, CultureInfo culture)
		{
			if (!value.HasValue)
			{
				return string.Empty;
			}

			var valueInPercent = value.Value * 100;
			// For example, -2 becomes -200 and is shown as "-99.99%".
			var upperRestrictedValue = Math.Max(-99.99M, valueInPercent);

			// Exact zero shows as "0%" without decimals, while 0.00001 shows as "+0.00%" because
			// it is positive but rounds to zero.
			var result = upperRestrictedValue == 0 ? "0%" : $"{upperRestrictedValue:N2}%";

			if (value > 0)
			{
				return $"+{result}";
			}

			return result;
		}

		public static readonly RoiValueInRateToFormattedStringConverter Instance = new RoiValueInRateToFormattedStringConverter();
	}
}
