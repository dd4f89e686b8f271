/*
 * Binding converter that hides the chart's scroll-to-default button only when no button is enabled
 * at all.
 */
using System;
using System.Globalization;
using Android.Views;
using Mobile.ViewModels.Chart.Panels;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class ScrollToDefaultPositionKindToVisibilityConverter : MvxValueConverter<ScrollToDefaultPositionKind, ViewStates>
    {
        public static readonly ScrollToDefaultPositionKindToVisibilityConverter Instance = new ScrollToDefaultPositionKindToVisibilityConverter();

        /// <summary>
        /// Every other kind, including values outside the named ones, makes the view Visible.
        /// NoButtonEnabledAtAll removes it from layout.
        /// </summary>
        protected override ViewStates Convert(ScrollToDefaultPositionKind value, Type _, object _2, CultureInfo _3)
            => value == ScrollToDefaultPositionKind.NoButtonEnabledAtAll ? ViewStates.Gone : ViewStates.Visible;
    }
}
