/*
 * Converts a double source to decimal for the target and back.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
	public class DoubleToDecimalConverter : MvxValueConverter<double, decimal>
	{
		protected override decimal Convert(double value, Type targetType, object parameter, CultureInfo culture)
		{
			// Throws OverflowException for NaN, infinities or magnitudes beyond decimal's range.
			return System.Convert.ToDecimal(value);
		}

		protected override double ConvertBack(decimal value, Type targetType, object parameter, CultureInfo culture)
		{
			// May lose precision, since double carries fewer significant digits than decimal.
			return System.Convert.ToDouble(value);
		}

		public static readonly DoubleToDecimalConverter Instance = new DoubleToDecimalConverter();
	}
}
