/*
 * Hides a view but keeps its space when the bound bool is true, and shows it when false.
 */
using Android.Views;
using JetBrains.Annotations;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class TrueToInvisibleFalseToVisibleConverter : MvxValueConverter<bool, ViewStates>
    {
        public static readonly TrueToInvisibleFalseToVisibleConverter Instance = new TrueToInvisibleFalseToVisibleConverter();

        /// <summary>
        /// Invisible, not Gone, so the layout does not shift when the flag changes.
        /// </summary>
        protected override ViewStates Convert(
            bool value,
            [NotNull] System.Type targetType,
            object parameter,
            [NotNull] System.Globalization.CultureInfo culture) => value ? ViewStates.Invisible : ViewStates.Visible;
    }
}
