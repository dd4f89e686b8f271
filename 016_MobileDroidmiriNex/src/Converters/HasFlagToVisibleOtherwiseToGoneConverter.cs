/*
 * Shows a view when the bound enum value contains the flag given as the binding parameter, and
 * removes it from layout otherwise. A public static overload lets code apply the same rule
 * directly.
 */
using System;
using System.Globalization;
using Android.Views;
using JetBrains.Annotations;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class HasFlagToVisibleOtherwiseToGoneConverter : IMvxValueConverter
    {
        public static readonly HasFlagToVisibleOtherwiseToGoneConverter Instance = new HasFlagToVisibleOtherwiseToGoneConverter();

        /// <summary>
        /// Public constant string "Visibility"; nothing in this class reads it.
        /// </summary>
        public const string BindingName = "Visibility";

        private HasFlagToVisibleOtherwiseToGoneConverter()
        {
        }

        public object Convert(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture) => Convert(value, parameter);

        public object ConvertBack(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture) => throw new NotImplementedException();

        /// <summary>
        /// Enum.HasFlag checks that every bit of flag is set in value. For value Read|Write and
        /// flag Write the view is Visible, and a zero flag always gives Visible. Both arguments
        /// must be of the same enum type, and a non-enum argument fails the cast.
        /// </summary>
        public static ViewStates Convert(
            [NotNull] object value,
            [NotNull] object flag) => ((Enum)value).HasFlag((Enum)flag)
                                          ? ViewStates.Visible
                                          : ViewStates.Gone;
    }
}
