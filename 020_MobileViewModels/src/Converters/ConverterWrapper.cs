/*
 * Decorates another converter so each call uses the parameter stored at construction, while value,
 * target type and culture pass through untouched.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
	public class ConverterWrapper : IMvxValueConverter
	{
		private readonly IMvxValueConverter _converter;
		private readonly object _parameter;

		public ConverterWrapper(IMvxValueConverter converter, object parameter)
		{
			// There is no null check, so a null converter fails only when the first conversion
			// runs.
			_converter = converter;
			_parameter = parameter;
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The parameter supplied by the binding is ignored in favour of _parameter, in both
			// directions.
			return _converter.Convert(value, targetType, _parameter, culture);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return _converter.ConvertBack(value, targetType, _parameter, culture);
		}
	}
}
