/*
 * Turns a nullable environment type into an account background Color. It asks the shared id
 * converter for a resource id, then resolves that id with ColorFromResourceId; a null environment
 * gives a null color.
 */
using System;
using System.Text;

using Android.Graphics;

using Common.Domain.Account;

using Mobile.Droid.miriNex.Extensions;

using MvvmCross.Platform.Converters;
using MvvmCross.Platform;

namespace Mobile.Droid.miriNex.Views.Blotter.Converters
{
    public class EnvironmentTypeToAccountBackgroundColorConverter : MvxValueConverter<EnvironmentType?, Color?>
    {
        protected override Color? Convert(EnvironmentType? value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var colorId = EnvironmentTypeToAccountBackgroundIdConverter.Instance.Convert(value);

            // A null id comes only from null input. Values other than Demo or Live throw inside
            // the id converter, and that exception passes straight out of this method.
            if (!colorId.HasValue)
            {
                return null;
            }

            return colorId.Value.ColorFromResourceId();
        }

        public static EnvironmentTypeToAccountBackgroundColorConverter Instance { get; } = new EnvironmentTypeToAccountBackgroundColorConverter();
    }
}
