/*
 * Maps an expanded flag to a view alpha: fully opaque 1.0 when true, otherwise a value read once
 * from the half_transparent_alpha dimension resource.
 */
using System.Globalization;
using Android.App;
using JetBrains.Annotations;
using Mobile.Droid.miriNex;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class IsExpandedToOpacityConverter : MvxValueConverter<bool, float>
    {
        public static readonly IsExpandedToOpacityConverter Instance = new IsExpandedToOpacityConverter();

        private static readonly float _halfTransparentAlpha;

        /// <summary>
        /// Runs once, on first use of the type, so Application.Context must be ready by then. If
        /// Resources is null the read is skipped, and the empty TypedValue gives an alpha of 0.
        /// </summary>
        static IsExpandedToOpacityConverter()
        {
            var value = new Android.Util.TypedValue();
            Application.Context.Resources?.GetValue(Resource.Dimension.half_transparent_alpha, value, true);
            _halfTransparentAlpha = value.Float;
        }

        protected override float Convert(
            bool value,
            [NotNull] System.Type targetType,
            object parameter,
            [NotNull] CultureInfo culture) => value ? 1.0f : _halfTransparentAlpha;
    }
}
