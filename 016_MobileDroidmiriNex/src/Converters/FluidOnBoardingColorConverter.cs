/*
 * Resolves an onboarding color enum to an Android color. The negative accent maps to the red
 * resource and Khaki to the khaki resource, each read through ColorFromResourceId. The binding
 * override forwards to a private static Convert, and any other enum value throws
 * ArgumentOutOfRangeException.
 */
using System;
using System.Globalization;
using Android.Graphics;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingItems;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class FluidOnBoardingColorConverter : MvxValueConverter<FluidOnBoardingColor, Color>
    {
        public static readonly FluidOnBoardingColorConverter Instance = new FluidOnBoardingColorConverter();

        protected override Color Convert(FluidOnBoardingColor value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value);
        }

        private static Color Convert(FluidOnBoardingColor value)
        {
            switch (value)
            {
                case FluidOnBoardingColor.NegativeAccentColor:
                    return Resource.Color.c_red.ColorFromResourceId();

                case FluidOnBoardingColor.Khaki:
                    return Resource.Color.c_khaki.ColorFromResourceId();

                default:
                    // Only two members are handled; a new FluidOnBoardingColor member needs a case
                    // here or bindings using it will throw.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
