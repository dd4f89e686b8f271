/*
 * Maps a nullable environment type to the drawable id of the blotter position closed image. A null
 * input passes through as null instead of throwing. Demo and Live each select their own drawable,
 * and any other value throws ArgumentOutOfRangeException. The static Instance provides one shared
 * converter for bindings.
 */
using System;

using Common.Domain.Account;

using MvvmCross.Platform.Converters;
using MvvmCross.Platform;

namespace Mobile.Droid.miriNex.Views.Blotter.Converters
{
    public class EnvironmentTypeToBlotterPositionClosedImageIdConverter : MvxValueConverter<EnvironmentType?, int?>
    {
        protected override int? Convert(EnvironmentType? value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null is handled before the switch, so only non-null values can reach the exception
            // below.
            if (!value.HasValue)
            {
                return null;
            }

            if (value.HasValue)
            {
                switch (value.Value)
                {
                    case global::Common.Domain.Account.EnvironmentType.Demo:
                        return Resource.Drawable.blotter_position_closed_demo;

                    case global::Common.Domain.Account.EnvironmentType.Live:
                        return Resource.Drawable.blotter_position_closed_live;
                }
            }

            throw new ArgumentOutOfRangeException("value", value, null);
        }

        public static EnvironmentTypeToBlotterPositionClosedImageIdConverter Instance { get; } = new EnvironmentTypeToBlotterPositionClosedImageIdConverter();
    }
}
