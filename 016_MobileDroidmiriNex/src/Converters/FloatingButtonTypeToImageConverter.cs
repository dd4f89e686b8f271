/*
 * Maps a floating action button kind to the drawable resource id of its icon, with several kinds
 * sharing one icon. A null kind yields 0, which names no resource. Kinds not listed in the switch
 * go to the base class's Convert.
 */
using System;
using Mobile.Droid.miriNex;
using Mobile.ViewModels.Main.ActionButton;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class FloatingButtonTypeToImageConverter : MvxValueConverter<ActionButtonType?, int>
    {
        public static readonly FloatingButtonTypeToImageConverter Instance = new FloatingButtonTypeToImageConverter();

        private FloatingButtonTypeToImageConverter()
        {
        }

        protected override int Convert(
            ActionButtonType? value,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Checked before the switch, so a button without a kind gets no image rather than
            // reaching the default branch.
            if (value is null)
            {
                return 0;
            }

            switch (value)
            {
                // The add, alert and menu buttons take the icons the menus use for the same actions.
                case ActionButtonType.CreateOrder:
                case ActionButtonType.AddIndicator:
                case ActionButtonType.AddDrawing:
                    return Resource.Drawable.Add;
                case ActionButtonType.SetPriceAlert:
                    return Resource.Drawable.Info;
                case ActionButtonType.AddNewsFilter:
                    return Resource.Drawable.Filter;
                case ActionButtonType.Menu:
                    return Resource.Drawable.Hamburger;
                // The trade control button uses its own drawable, ic_kowaii, which no other kind
                // shares.
                case ActionButtonType.TradeControl:
                    return Resource.Drawable.ic_kowaii;
                // Three different kinds share the down-arrow drawable; changing it here changes
                // all three.
                case ActionButtonType.AdditionalDetails:
                case ActionButtonType.ClosePosition:
                case ActionButtonType.NoRequotesConfirmation:
                    return Resource.Drawable.ic_arrow_down;
                case ActionButtonType.TakeSkills:
                    return Resource.Drawable.ic_skills;

                // Any ActionButtonType value not listed above falls through to MvxValueConverter's
                // own Convert.
                default:
                    return base.Convert(value, targetType, parameter, culture);
            }
        }
    }
}
