/*
 * Binding converter that colors a nullable percentage green when it is zero or above and red
 * otherwise, resolving the colors from resources.
 */
using System;
using System.Globalization;
using Android.Graphics;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class RoiValueInPercentToColorConverter : MvxValueConverter<decimal?, Color>
    {
        public static readonly RoiValueInPercentToColorConverter Instance = new RoiValueInPercentToColorConverter();

        /// <summary>
        /// Zero is green. A null value makes the lifted comparison false, so it shows red rather
        /// than a neutral color.
        /// </summary>
        protected override Color Convert(decimal? value, Type targetType, object _, CultureInfo __)
            => value >= 0
                ? ColorExtensions.ColorFromResourceId(Resource.Color.c_positive_green)
                : ColorExtensions.ColorFromResourceId(Resource.Color.c_negative_red);
    }
}
