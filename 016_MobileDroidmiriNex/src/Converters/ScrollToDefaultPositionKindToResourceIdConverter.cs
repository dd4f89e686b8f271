/*
 * Binding converter that picks the background drawable for the chart's vertical scroll-to-default
 * button from which neighbouring buttons are enabled: a first, middle, last or standalone shape.
 */
using System;
using System.Globalization;
using Mobile.ViewModels.Chart.Panels;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class ScrollToDefaultPositionKindToResourceIdConverter : MvxValueConverter<ScrollToDefaultPositionKind, int>
    {
        public static readonly ScrollToDefaultPositionKindToResourceIdConverter Instance = new ScrollToDefaultPositionKindToResourceIdConverter();

        protected override int Convert(ScrollToDefaultPositionKind value, Type _, object _2, CultureInfo _3)
        {
            switch (value)
            {
                // Each of the first three kinds gets its own segment shape, so the button joins
                // the buttons stacked with it.
                case ScrollToDefaultPositionKind.BackButtonNotEnabled:
                    return Resource.Drawable.c_chart_disposition_chart_buttons_vertical_first;

                case ScrollToDefaultPositionKind.BackButtonEnabled:
                    return Resource.Drawable.c_chart_disposition_chart_buttons_vertical_middle;

                case ScrollToDefaultPositionKind.BackButtonAndGetStartedButtonEnabled:
                    return Resource.Drawable.c_chart_disposition_chart_buttons_vertical_last;

                // GetStartedButtonEnabled and NoButtonEnabledAtAll both use the standalone shape.
                // For NoButtonEnabledAtAll the companion visibility converter hides the view
                // anyway.
                case ScrollToDefaultPositionKind.GetStartedButtonEnabled:
                case ScrollToDefaultPositionKind.NoButtonEnabledAtAll:
                    return Resource.Drawable.c_chart_disposition_chart_buttons_vertical_alone;

                // Values outside the named kinds also get the standalone shape instead of
                // throwing.
                default:
                    return Resource.Drawable.c_chart_disposition_chart_buttons_vertical_alone;
            }
        }
    }
}
