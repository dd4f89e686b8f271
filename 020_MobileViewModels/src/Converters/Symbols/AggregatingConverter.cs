/*
 * Chains two or three MvvmCross value converters into one and passes each the same target type,
 * parameter and culture. Convert runs the first, second, then third converter, and ConvertBack
 * runs them in reverse.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters.Symbols
{
    public class AggregatingConverter : IMvxValueConverter
    {
        private readonly IMvxValueConverter _firstConverter;
        private readonly IMvxValueConverter _secondConverter;
        private readonly IMvxValueConverter _thirdConverter;

        /// <summary>
        /// The third converter is optional; null skips it in both directions.
        /// </summary>
        public AggregatingConverter(IMvxValueConverter firstConverter, IMvxValueConverter secondConverter, IMvxValueConverter thirdConverter = null)
        {
            _firstConverter = firstConverter;
            _secondConverter = secondConverter;
            _thirdConverter = thirdConverter;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = _firstConverter.Convert(value, targetType, parameter, culture);
            result = _secondConverter.Convert(result, targetType, parameter, culture);
            if (_thirdConverter != null)
            {
                result = _thirdConverter.Convert(result, targetType, parameter, culture);
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // With no third converter, result stays null and the second converter receives the
            // original value through the ?? below. A null from the third converter's ConvertBack
            // also falls back to the original value.
            object result = null;
            if (_thirdConverter != null)
            {
                result = _thirdConverter.ConvertBack(value, targetType, parameter, culture);
            }

            result = _secondConverter.ConvertBack(result ?? value, targetType, parameter, culture);
            result = _firstConverter.ConvertBack(result, targetType, parameter, culture);
            return result;
        }
    }
}
