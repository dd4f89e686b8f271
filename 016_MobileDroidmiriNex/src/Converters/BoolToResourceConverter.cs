/*
 * Returns one of two integers carried by the binding parameter, so one converter serves any pair
 * of resource ids chosen at the binding site.
 */
using System;
using System.Globalization;
using JetBrains.Annotations;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class BoolToResourceConverter : MvxValueConverter<bool, int>
    {
        public static readonly BoolToResourceConverter Instance = new BoolToResourceConverter();

        protected override int Convert(
            bool value,
            [NotNull] Type targetType,
            object parameter,
            CultureInfo culture)
        {
            // The parameter must be a BoolToIntConverterValues. A missing parameter and one of
            // another type both end in the ArgumentNullException below, named "resources".
            var resources = parameter as BoolToIntConverterValues;
            if (resources == null)
            {
                throw new ArgumentNullException(nameof(resources));
            }

            // For example, with TrueValue 5 and FalseValue 7, false yields 7.
            return value
                       ? resources.TrueValue
                       : resources.FalseValue;
        }
    }
}
