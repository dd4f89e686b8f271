/*
 * Chooses an up or down arrow drawable from a signed direction value.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class DirectionToImageConverter : MvxValueConverter<int?, int>
    {
        public static readonly DirectionToImageConverter Instance = new DirectionToImageConverter();

        private DirectionToImageConverter()
        {
        }

        protected override int Convert(int? value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!value.HasValue)
            {
                // 0 is not a valid Android resource id, so a missing direction yields no image.
                return 0;
            }

            // Zero counts as up: 0 gives ic_dir_up, -1 gives ic_dir_down.
            return value >= 0 ? Resource.Drawable.ic_dir_up : Resource.Drawable.ic_dir_down;
        }
    }
}
