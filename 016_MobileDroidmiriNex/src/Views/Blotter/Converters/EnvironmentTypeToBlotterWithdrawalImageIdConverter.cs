/*
 * Chooses the blotter withdrawal drawable id for an environment type, with one image for Demo and
 * one for Live. Any other value, such as an undefined cast integer, throws
 * ArgumentOutOfRangeException instead of producing a default image. Bindings share the one static
 * Instance.
 */
using System;
using Common.Domain.Account;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.Blotter.Converters
{
    public class EnvironmentTypeToBlotterWithdrawalImageIdConverter : MvxValueConverter<EnvironmentType, int>
    {
        public static EnvironmentTypeToBlotterWithdrawalImageIdConverter Instance { get; } = new EnvironmentTypeToBlotterWithdrawalImageIdConverter();

        protected override int Convert(EnvironmentType value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            switch (value)
            {
                case EnvironmentType.Demo:
                    return Resource.Drawable.blotter_withdrawal_demo;

                case EnvironmentType.Live:
                    return Resource.Drawable.blotter_withdrawal_live;

                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
