/*
 * Maps a bool to a view alpha: false gives full opacity and true gives an alpha read from a
 * dimension resource. The shared instance reads that resource once, in its constructor, so the
 * value stays fixed after that.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Util;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class BoolToHalfOpacityConverter : MvxValueConverter<bool, float>
    {
        private readonly float _twoThirdsTransparentAlpha;

        public static BoolToHalfOpacityConverter Instance { get; } = new BoolToHalfOpacityConverter();

        private BoolToHalfOpacityConverter()
        {
            var typedValue = new TypedValue();
            // The true argument resolves resource references, and a null Resources leaves the
            // TypedValue unfilled.
            Application.Context.Resources?.GetValue(Resource.Dimension.v_two_thirds_transparent_alpha, typedValue, true);
            _twoThirdsTransparentAlpha = typedValue.Float;
        }

        protected override float Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!value)
            {
                return 1f;
            }
            return _twoThirdsTransparentAlpha;
        }
    }
}
