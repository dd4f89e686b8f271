/*
 * Turns an environment type into an icon Color by resolving either the environment_demo or the
 * environment_live color resource through ColorFromResourceId. The resource is resolved on every
 * call, not stored. Any value other than Demo or Live throws ArgumentOutOfRangeException.
 */
using System;
using Common.Domain.Account;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.Blotter.Converters
{
    public class EnvironmentTypeToIconColorConverter : MvxValueConverter<EnvironmentType, Android.Graphics.Color>
    {
        public static EnvironmentTypeToIconColorConverter Instance { get; } = new EnvironmentTypeToIconColorConverter();

        protected override Android.Graphics.Color Convert(EnvironmentType value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            switch (value)
            {
                case EnvironmentType.Demo:
                    return ColorExtensions.ColorFromResourceId(Resource.Color.environment_demo);

                case EnvironmentType.Live:
                    return ColorExtensions.ColorFromResourceId(Resource.Color.environment_live);

                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
