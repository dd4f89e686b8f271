/*
 * Binding converter that turns the shared Color type into an Android ColorStateList, so a single
 * bound color can tint views that take state lists.
 */
using System;
using System.Globalization;
using Android.Content.Res;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class PclColorToColorStateListConverter : MvxValueConverter<Core.Framework.Extension.System.Color, ColorStateList>
    {
        public static readonly PclColorToColorStateListConverter Instance = new PclColorToColorStateListConverter();

        /// <summary>
        /// ValueOf builds a list with one color for every view state. The Android color comes from
        /// ToAndroidColor in ColorExtensions.
        /// </summary>
        protected override ColorStateList Convert(Core.Framework.Extension.System.Color value, Type targetType, object parameter, CultureInfo culture)
            => ColorStateList.ValueOf(value.ToAndroidColor());
    }
}
