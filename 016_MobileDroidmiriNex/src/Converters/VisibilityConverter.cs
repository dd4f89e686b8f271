/*
 * Collects six visibility converters in static fields typed as IMvxValueConverter, so bindings can
 * reach them from one place.
 */
using Android.Views;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public static class VisibilityConverter
    {
        /// <summary>
        /// Each field builds its own instance with new, separate from any Instance member the
        /// classes expose.
        /// </summary>
        public static readonly IMvxValueConverter TrueToVisibleFalseToGoneConverter = new TrueToVisibleFalseToGoneConverter();
        public static readonly IMvxValueConverter TrueToGoneFalseToVisibleConverter = new FalseToVisibleTrueToGoneConverter();
        public static readonly IMvxValueConverter NullToGoneNotNullToVisibleConverter = new NullToGoneNotNullToVisibleConverter();
        public static readonly IMvxValueConverter NullToVisibleNotNullToGoneConverter = new NullToVisibleNotNullToGoneConverter();
        public static readonly IMvxValueConverter TrueToVisibleFalseToInvisibleConverter = new TrueToVisibleFalseToInvisibleConverter();
        public static readonly IMvxValueConverter TrueToInvisibleFalseToVisibleConverter = new TrueToInvisibleFalseToVisibleConverter();
    }
}
