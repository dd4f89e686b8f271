/*
 * Shows a nullable decimal that is already a percentage, or an em dash when null.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
	public class NullableDecimalToPercentConverter : MvxValueConverter<decimal?, string>
	{
		private NullableDecimalToPercentConverter()
		{
		}

		protected override string Convert(decimal? value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
				return "—";

			// Up to two decimals with trailing zeros dropped and no group separator: 12.5 gives
			// "12.5%", 3 gives "3%", 1.239 gives "1.24%".
			return string.Format("{0:0.##}%", value.Value);
		}

		public static readonly NullableDecimalToPercentConverter Instance = new NullableDecimalToPercentConverter();
	}
}
