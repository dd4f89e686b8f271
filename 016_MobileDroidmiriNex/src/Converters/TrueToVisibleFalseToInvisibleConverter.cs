/*
 * Shows a view when the bound bool is true, and makes it invisible, still taking its space, when
 * false.
 */
using System;
using System.Globalization;
using Android.Views;
using JetBrains.Annotations;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class TrueToVisibleFalseToInvisibleConverter : MvxValueConverter<bool, ViewStates>
    {
        /// <summary>
        /// Get-only property instance; VisibilityConverter also creates its own separate instance
        /// of this class.
        /// </summary>
        public static TrueToVisibleFalseToInvisibleConverter Instance { get; } = new TrueToVisibleFalseToInvisibleConverter();

        protected override ViewStates Convert(
            bool value,
            [NotNull] Type targetType,
            object parameter,
            [NotNull] CultureInfo culture) => value ? ViewStates.Visible : ViewStates.Invisible;

    }
}
