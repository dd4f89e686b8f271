/*
 * Removes a view from layout when the bound string is null, empty or only whitespace, and shows it
 * otherwise.
 */
using System;
using System.Globalization;
using Android.Views;
using JetBrains.Annotations;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class StringEmptyToInvisibleConverter : MvxValueConverter<string, ViewStates>
    {
        public static readonly StringEmptyToInvisibleConverter Instance = new StringEmptyToInvisibleConverter();

        /// <summary>
        /// Returns Gone, not Invisible, so a string such as "  " frees the view's space; text with
        /// any non-space character gives Visible.
        /// </summary>
        protected override ViewStates Convert(
            string value,
            [NotNull] Type targetType,
            object parameter,
            CultureInfo culture) => string.IsNullOrWhiteSpace(value)
                                        ? ViewStates.Gone
                                        : ViewStates.Visible;
    }
}
