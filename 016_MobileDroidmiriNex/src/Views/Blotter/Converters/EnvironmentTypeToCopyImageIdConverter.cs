/*
 * Chooses the copy icon drawable id for an environment type, one for Demo and one for Live, and
 * throws ArgumentOutOfRangeException for anything else. CopyStrategyItemViewHolder uses its
 * Instance to set the card icon background.
 */
using System;
using Common.Domain.Account;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.Blotter.Converters
{
    public class EnvironmentTypeToCopyImageIdConverter : MvxValueConverter<EnvironmentType, int>
    {
        public static EnvironmentTypeToCopyImageIdConverter Instance { get; } = new EnvironmentTypeToCopyImageIdConverter();

        protected override int Convert(EnvironmentType value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            switch (value)
            {
                case EnvironmentType.Demo:
                    return Resource.Drawable.blotter_copy_demo;

                case EnvironmentType.Live:
                    return Resource.Drawable.blotter_copy_live;

                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
