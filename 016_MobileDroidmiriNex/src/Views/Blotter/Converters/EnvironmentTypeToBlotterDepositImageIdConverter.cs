/*
 * Maps an environment type to the blotter deposit drawable id, with a separate image for Demo and
 * for Live. Any other enum value, such as an undefined integer cast to EnvironmentType, throws
 * ArgumentOutOfRangeException instead of falling back to a default image. The static Instance lets
 * bindings share one converter.
 */
using System;
using Common.Domain.Account;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.Blotter.Converters
{
    public class EnvironmentTypeToBlotterDepositImageIdConverter : MvxValueConverter<EnvironmentType, int>
    {
        public static EnvironmentTypeToBlotterDepositImageIdConverter Instance { get; } = new EnvironmentTypeToBlotterDepositImageIdConverter();

        protected override int Convert(EnvironmentType value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            switch (value)
            {
                case EnvironmentType.Demo:
                    return Resource.Drawable.blotter_deposit_demo;

                case EnvironmentType.Live:
                    return Resource.Drawable.blotter_deposit_live;

                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
