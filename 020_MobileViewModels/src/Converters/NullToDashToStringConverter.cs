/*
 * Turns any bound object into text, showing an em dash when the value is null.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
	public class NullToDashToStringConverter : IMvxValueConverter
	{
		private NullToDashToStringConverter()
		{
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
				return DefaultValue;

			// Non-null values use their own ToString, so formatting depends on the value's type.
			return value.ToString();
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	
		public static readonly NullToDashToStringConverter Instance = new NullToDashToStringConverter();
		/// <summary>
		/// Public, so other code can produce or compare against the same placeholder.
		/// </summary>
		public const string DefaultValue = "—";
	}
}
