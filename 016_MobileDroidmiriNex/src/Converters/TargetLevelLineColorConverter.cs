/*
 * Maps a level color to an Android color for target lines, implementing IMvxValueConverter
 * directly with untyped values. Convert casts the value to LevelColor, picks the red, green or
 * khaki resource and resolves it through ColorExtensions; ConvertBack does nothing.
 */
using System;
using System.Globalization;
using Common.ViewModels.Charts.Targets;
using Mobile.Droid.miriNex.Services;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
    public class TargetLevelLineColorConverter : IMvxValueConverter
    {
        public static readonly TargetLevelLineColorConverter Instance = new TargetLevelLineColorConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ColorExtensions.ColorFromResourceId(GetColorId(value));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // DoNothing tells MvvmCross to leave the source unchanged, so this binding only works
            // one way.
            return MvxBindingConstant.DoNothing;
        }

        private static int GetColorId(object value)
        {
            // A null or wrongly typed value throws at this cast; a LevelColor without a case
            // throws InvalidOperationException below.
            switch ((LevelColor)value)
            {
                case LevelColor.NegativeAccent:
                    return Resource.Color.c_red;
                case LevelColor.PositiveAccent:
                    return Resource.Color.c_green;
                case LevelColor.Khaki:
                    return Resource.Color.c_khaki;
                default:
                    throw new InvalidOperationException();
            }
        }
    }
}
