/*
 * Picks the blotter market order drawable id for an environment type, one image for Demo and one
 * for Live. Every other value, including an undefined cast integer, throws
 * ArgumentOutOfRangeException, so no default image is ever returned. Bindings can reuse the single
 * static Instance.
 */
using System;
using Common.Domain.Account;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.Blotter.Converters
{
    public class EnvironmentTypeToBlotterMarketOrderImageIdConverter : MvxValueConverter<EnvironmentType, int>
    {
        public static EnvironmentTypeToBlotterMarketOrderImageIdConverter Instance { get; } = new EnvironmentTypeToBlotterMarketOrderImageIdConverter();

        protected override int Convert(EnvironmentType value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            switch (value)
            {
                case EnvironmentType.Demo:
                    return Resource.Drawable.blotter_market_order_demo;

                case EnvironmentType.Live:
                    return Resource.Drawable.blotter_market_order_live;

                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
