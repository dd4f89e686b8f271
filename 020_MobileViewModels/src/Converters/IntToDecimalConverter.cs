/*
 * Converts between int and decimal in both directions.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
	public class IntToDecimalConverter : MvxValueConverter<int, decimal>
	{
		protected override decimal Convert(int value, Type targetType, object parameter, CultureInfo culture)
		{
			// Widening is implicit and exact.
			return value;
		}

		protected override int ConvertBack(decimal value, Type targetType, object parameter, CultureInfo culture)
		{
			// Truncates toward zero, so 2.9 gives 2 and -2.9 gives -2; values outside int's range
			// throw OverflowException.
			return decimal.ToInt32(value);
		}

		public static readonly IntToDecimalConverter Instance = new IntToDecimalConverter();
	}
}
