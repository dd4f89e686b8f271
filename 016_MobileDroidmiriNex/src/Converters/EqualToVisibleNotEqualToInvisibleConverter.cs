/*
 * Binding converter that shows a view when the bound value equals the binding parameter and
 * otherwise hides it while keeping its layout space (Invisible).
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class EqualToVisibleNotEqualToInvisibleConverter : IMvxValueConverter
    {
        private EqualToVisibleNotEqualToInvisibleConverter()
        {
        }

        /// <summary>
        /// The target type and culture are ignored.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value, parameter);
        }

        /// <summary>
        /// Converting back from the view to the source is not supported and always throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public static readonly EqualToVisibleNotEqualToInvisibleConverter Instance = new EqualToVisibleNotEqualToInvisibleConverter();

        private ViewStates Convert(object value, object parameter)
        {
            // Static object.Equals returns true when both are null, and otherwise calls
            // value.Equals(parameter). Boxed types must match, e.g. int 1 against long 1 or the
            // string "1" is not equal.
            return Equals(value, parameter) ? ViewStates.Visible : ViewStates.Invisible;
        }
    }
}
