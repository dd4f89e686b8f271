/*
 * Binding converter that picks a rounded background drawable from a nullable percentage: positive
 * for zero or above, negative otherwise.
 */
using System;
using System.Globalization;
using Android.Graphics;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class RoiValueInPercentToBackgroundDrawableConverter : MvxValueConverter<decimal?, int>
    {
        public static readonly RoiValueInPercentToBackgroundDrawableConverter Instance = new RoiValueInPercentToBackgroundDrawableConverter();

        /// <summary>
        /// Zero counts as positive. A null value makes the lifted comparison false, so it gets
        /// rounded_negative.
        /// </summary>
        protected override int Convert(decimal? value, Type targetType, object _, CultureInfo __)
            => value >= 0 ? Resource.Drawable.rounded_positive : Resource.Drawable.rounded_negative;
    }
}
