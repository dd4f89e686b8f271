/*
 * Maps a nullable environment type to the drawable id of the blotter account background. Null
 * gives null, Demo and Live each get their own drawable, and any other value throws
 * ArgumentOutOfRangeException. The public one-argument Convert lets code outside bindings, such as
 * the account background color converter, reuse this mapping through the shared Instance.
 */
using System;

using Common.Domain.Account;

using MvvmCross.Platform.Converters;
using MvvmCross.Platform;

namespace Mobile.Droid.miriNex.Views.Blotter.Converters
{
    public class EnvironmentTypeToAccountBackgroundIdConverter : MvxValueConverter<EnvironmentType?, int?>
    {
        protected override int? Convert(EnvironmentType? value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!value.HasValue)
            {
                return null;
            }

            if (value.HasValue)
            {
                switch (value.Value)
                {
                    case global::Common.Domain.Account.EnvironmentType.Demo:
                        return Resource.Drawable.blotter_account_background_demo;

                    case global::Common.Domain.Account.EnvironmentType.Live:
                        return Resource.Drawable.blotter_account_background_live;
                }
            }

            throw new ArgumentOutOfRangeException("value", value, null);
        }

        /// <summary>
        /// Passes null for target type, parameter and culture, none of which the mapping reads.
        /// </summary>
        public int? Convert(EnvironmentType? environmentType)
        {
            return Convert(environmentType, null, null, null);
        }

        public static EnvironmentTypeToAccountBackgroundIdConverter Instance { get; } = new EnvironmentTypeToAccountBackgroundIdConverter();
    }
}
