/*
 * Picks a color resource id from a bool: defaultBuyColor when true and indicatorWhileColor when
 * false, through one shared Instance.
 */
using System;
using System.Globalization;
using JetBrains.Annotations;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex;

namespace Mobile.Droid.miriNex.Converters
{
    public class BoolToIndicatedColorConverter : MvxValueConverter<bool, int>
    {
        public static readonly BoolToIndicatedColorConverter Instance = new BoolToIndicatedColorConverter();

        /// <summary>
        /// The parameter and culture are ignored; only the bool decides.
        /// </summary>
        protected override int Convert(
            bool value,
            [NotNull] Type targetType,
            object parameter,
            CultureInfo culture) => value ? Resource.Color.defaultBuyColor : Resource.Color.indicatorWhileColor;
    }
}
