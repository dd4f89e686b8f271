/*
 * Converts the shared Color type to Android's Color through the ToAndroidColor extension, so a
 * binding can take a platform-neutral color from its source and give the view an Android color.
 */
using System;
using System.Globalization;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class PclColorToAndroidColorConverter : MvxValueConverter<Color, Android.Graphics.Color>
    {
        public static readonly PclColorToAndroidColorConverter Instance = new PclColorToAndroidColorConverter();

        protected override Android.Graphics.Color Convert(Color value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.ToAndroidColor();
        }
    }
}
