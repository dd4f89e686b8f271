/*
 * Shows a view only when the bound count is zero, and removes it from layout for any other value,
 * negatives included.
 */
using Android.Views;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class ZeroToVisibleOtherwiseToGoneConverter : MvxValueConverter<int, ViewStates>
    {
        public static readonly ZeroToVisibleOtherwiseToGoneConverter Instance = new ZeroToVisibleOtherwiseToGoneConverter();

        /// <summary>
        /// Private, so Instance is the only object used.
        /// </summary>
        private ZeroToVisibleOtherwiseToGoneConverter()
        {
        }

        protected override ViewStates Convert(int value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value == 0 ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
