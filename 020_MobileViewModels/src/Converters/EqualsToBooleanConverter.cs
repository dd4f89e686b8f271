/*
 * Links a bound value to one fixed choice: Convert reports whether the value equals the parameter,
 * and ConvertBack writes the parameter back once the choice becomes true.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
	public class EqualsToBooleanConverter : IMvxValueConverter
	{
		private readonly bool _invert;

		public EqualsToBooleanConverter(bool invert = false)
		{
			_invert = invert;
		}
		
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// object.Equals treats two nulls as equal and compares boxed values by type, so int 1
			// and long 1 differ.
			var result = object.Equals(value, parameter);
			if (_invert)
				result = !result;

			return result;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Only true writes back; false or anything else returns DoNothing and leaves the
			// source unchanged, and _invert is not applied in this direction.
			if (!true.Equals(value))
				return MvxBindingConstant.DoNothing;

			return parameter;
		}

		public static readonly EqualsToBooleanConverter Instance = new EqualsToBooleanConverter();
		public static readonly EqualsToBooleanConverter InvertedInstance = new EqualsToBooleanConverter(true);
	}
}
