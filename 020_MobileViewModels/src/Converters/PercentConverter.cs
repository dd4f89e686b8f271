/*
 * Scales a fraction to a percentage and back, so 0.25 becomes 25 and 25 becomes 0.25.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
	public sealed class PercentConverter : MvxValueConverter<double, decimal>
	{
		protected override decimal Convert(double value, Type targetType, object parameter, CultureInfo culture)
		{
			// The double-to-decimal cast throws OverflowException for NaN, infinities or results
			// beyond decimal's range.
			return (decimal) (value * 100);
		}

		protected override double ConvertBack(decimal value, Type targetType, object parameter, CultureInfo culture)
		{
			return (double) (value / 100);
		}

		public static readonly PercentConverter Instance = new PercentConverter();
	}
}
