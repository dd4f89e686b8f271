/*
 * Shows a view only when the bound title view type equals the one passed as the binding parameter,
 * and gives Gone otherwise. The parameter must be a boxed TitleViewType, because a null or another
 * type fails at the cast.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Platform.Converters;
using Mobile.ViewModels.ActionBar;

namespace Mobile.Droid.miriNex.Converters
{
    public class TitleViewTypeToVisibilityConverter : MvxValueConverter<TitleViewType, ViewStates>
    {
        public static readonly TitleViewTypeToVisibilityConverter Instance = new TitleViewTypeToVisibilityConverter();

        protected override ViewStates Convert(TitleViewType value, Type targetType, object parameter, CultureInfo culture)
        {
            var param = (TitleViewType)parameter;
            var visible = value == param;
            return visible ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
