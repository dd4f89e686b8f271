/*
 * Turns a bound value into an Android Typeface: the default typeface in bold when the value is a
 * boxed true, otherwise in normal style, for one-way bindings only.
 */
using System;
using System.Globalization;
using Android.Graphics;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class BoolToBoldOrNormalTypefaceConverter : IMvxValueConverter
    {
        public static readonly BoolToBoldOrNormalTypefaceConverter Instance = new BoolToBoldOrNormalTypefaceConverter();

        /// <summary>
        /// Protected rather than private, so subclasses can create their own instances besides the
        /// shared Instance.
        /// </summary>
        protected BoolToBoldOrNormalTypefaceConverter()
        {
        }

        /// <summary>
        /// Equals(value, true) holds only for a boxed bool true; null, false or any other type,
        /// such as the string "true", gives the normal style.
        /// </summary>
        public object Convert(
            object value,
            System.Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture) => Typeface.DefaultFromStyle(Equals(value, true) ? TypefaceStyle.Bold : TypefaceStyle.Normal);

        public object ConvertBack(
            object value,
            System.Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture) => throw new NotImplementedException();
    }
}
