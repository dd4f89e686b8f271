/*
 * Picks a color resource id from a bool: true gives defaultRedColor and false gives
 * defaultErrorColor. Bindings use the shared Instance, though the implicit public constructor also
 * allows new ones.
 */
using System;
using System.Globalization;
using JetBrains.Annotations;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex;

namespace Mobile.Droid.miriNex.Converters
{
    public class BoolToErrorColorConverter : MvxValueConverter<bool, int>
    {
        public static readonly BoolToErrorColorConverter Instance = new BoolToErrorColorConverter();

        protected override int Convert(
            bool value,
            [NotNull] Type targetType,
            object parameter,
            CultureInfo culture) => value ? Resource.Color.defaultRedColor : Resource.Color.defaultErrorColor;
    }
}
