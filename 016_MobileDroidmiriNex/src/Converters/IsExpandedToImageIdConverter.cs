/*
 * Maps an expanded flag to a gray arrow drawable id: the down arrow when true and the up arrow
 * when false.
 */
using System;
using System.Globalization;
using JetBrains.Annotations;
using Mobile.Droid.miriNex;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class IsExpandedToImageIdConverter : MvxValueConverter<bool, int>
    {
        public static readonly IsExpandedToImageIdConverter Instance = new IsExpandedToImageIdConverter();

        /// <summary>
        /// Only the bool matters; parameter and culture are ignored, and the implicit public
        /// constructor allows instances beside Instance.
        /// </summary>
        protected override int Convert(
            bool value,
            [NotNull] Type targetType,
            object parameter,
            CultureInfo culture) => value
                                        ? Resource.Drawable.ic_gray_down_arrow
                                        : Resource.Drawable.ic_gray_up_arrow;
    }
}
