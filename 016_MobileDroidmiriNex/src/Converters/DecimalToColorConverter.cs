/*
 * Binding converter that colors a nullable decimal by its sign: green above zero, red below, gray
 * otherwise. An optional int parameter overrides the alpha.
 */
using System;
using System.Globalization;
using Android.Graphics;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class DecimalToColorConverter : MvxValueConverter<decimal?, Color>
    {
        public static readonly DecimalToColorConverter Instance = new DecimalToColorConverter();

        protected override Color Convert(decimal? value, Type targetType, object parameter, CultureInfo _)
        {
            // Lifted comparisons with null are false, so a null value fails both tests and falls
            // through to gray, the same as zero.
            if (value > 0)
                return GetColor(Resource.Color.c_positive_green, parameter);
            if (value < 0)
                return GetColor(Resource.Color.c_negative_red, parameter);
            return GetColor(Resource.Color.c_desable_gray, parameter);
        }

        /// <summary>
        /// The parameter receives the color resource id for whichever sign was matched, not only
        /// the positive one.
        /// </summary>
        private static Color GetColor(int positiveAccent, object parameter)
        {
            var color = ColorExtensions.ColorFromResourceId(positiveAccent);
            // The alpha is applied only when the parameter is a boxed int. Other parameter types,
            // including strings, keep the resource's own alpha, and for example 128 makes the
            // color about half opaque.
            if (parameter is int intAlpha)
                color.A = (byte) intAlpha;
            return color;
        }
    }
}
