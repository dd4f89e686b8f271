/*
 * Picks the blotter pending order drawable id for an environment type, with Demo and Live each
 * mapped to its own image. Any value outside those two throws ArgumentOutOfRangeException, so
 * callers get no fallback image. The static Instance gives bindings one shared converter to pass
 * in.
 */
using System;
using Common.Domain.Account;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.Blotter.Converters
{
    public class EnvironmentTypeToBlotterPendingOrderImageIdConverter : MvxValueConverter<EnvironmentType, int>
    {
        public static EnvironmentTypeToBlotterPendingOrderImageIdConverter Instance { get; } = new EnvironmentTypeToBlotterPendingOrderImageIdConverter();

        protected override int Convert(EnvironmentType value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            switch (value)
            {
                case EnvironmentType.Demo:
                    return Resource.Drawable.blotter_pending_order_demo;

                case EnvironmentType.Live:
                    return Resource.Drawable.blotter_pending_order_live;

                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
