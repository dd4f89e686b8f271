/*
 * Colors a sticky button's text by its state: khaki when Locked and dark for every other state.
 * Each call resolves the color from resources through GetColor.
 */
using System;
using Android.Graphics;
using Common.ViewModels.Orders.Modify.Position;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class StickyButtonStateToTextColorConverter : MvxValueConverter<StickyButtonState, Color>
    {
        public static readonly StickyButtonStateToTextColorConverter Instance = new StickyButtonStateToTextColorConverter();

        protected override Color Convert(StickyButtonState value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any state other than Locked, including any new enum member, falls to dark without
            // throwing.
            if (value == StickyButtonState.Locked)
            {
                return GetColor(Resource.Color.c_khaki);
            }
            return GetColor(Resource.Color.c_dark);
        }

        private static Color GetColor(int id)
        {
            return id.ColorFromResourceId();
        }
    }
}
