/*
 * Shows a daily change that is already in percent, with an explicit sign and two decimals, or a
 * dash when there is no value.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
	public class DailyChangePercentConverter : MvxValueConverter<decimal?, string>
	{
		private const string NullString = "-";
		
		protected override string Convert(decimal? value, Type targetType, object parameter, CultureInfo culture)
		{
			return Convert(value);
		}

		public static string Convert(decimal? value)
		{
			if (value == null)
				return NullString;

			// Sections are positive;negative;zero: 1.234 gives "+1.23%", -0.5 gives "-0.50%", 0
			// gives "+0.00%"; the decimal separator follows the current culture.
			return value.Value.ToString("+0.00;-0.00;+0.00") + "%";
		}

		public static readonly DailyChangePercentConverter Instance = new DailyChangePercentConverter();
	}
}
