using System;
using Common.Domain.Account;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.Blotter.Converters
{
    /// <summary>
    /// Deposit icon per environment; the input is not nullable, so there is no empty case.
    /// </summary>
    public class EnvironmentTypeToBlotterDepositImageIdConverter : MvxValueConverter<EnvironmentType, int>
    {
        public static EnvironmentTypeToBlotterDepositImageIdConverter Instance { get; } = new EnvironmentTypeToBlotterDepositImageIdConverter();

        protected override int Convert(EnvironmentType value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            switch (value)
            {
                case EnvironmentType.Demo:
                    return 2131165820;

                case EnvironmentType.Live:
                    return 2131165821;

                default:
                    // Any value other than Demo or Live fails loudly instead of showing a wrong
                    // icon.
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
