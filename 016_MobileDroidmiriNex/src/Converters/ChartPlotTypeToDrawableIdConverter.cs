/*
 * Binding converter that turns a chart plot type into an Android drawable resource id. Bindings
 * use the shared Instance, and its binding override forwards to a static switch.
 */
using System;
using System.Globalization;
using Mobile.Domain.Chart;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class ChartPlotTypeToDrawableIdConverter : MvxValueConverter<ChartPlotType, int>
    {
        public static readonly ChartPlotTypeToDrawableIdConverter Instance = new ChartPlotTypeToDrawableIdConverter();

        /// <summary>
        /// The target type, parameter and culture are ignored, so the result depends only on the
        /// plot type.
        /// </summary>
        protected override int Convert(ChartPlotType value, Type _, object _2, CultureInfo _3)
            => Convert(value);

        private static int Convert(ChartPlotType value)
        {
            switch (value)
            {
                case ChartPlotType.Bars:
                    return Resource.Drawable.icon_bollinger_bands;

                case ChartPlotType.CandleSticks:
                    return Resource.Drawable.icon_donchain_channel;

                case ChartPlotType.Line:
                    return Resource.Drawable.icon_envelopes;

                case ChartPlotType.Dots:
                    return Resource.Drawable.icon_parabolic_sar;

                case ChartPlotType.Area:
                    return Resource.Drawable.icon_moving_average;

                // Any value outside the five named cases gets the same drawable as Area, so a
                // newly added plot type shows that icon instead of failing the binding.
                default:
                    return Resource.Drawable.icon_moving_average;
            }
        }
    }
}
