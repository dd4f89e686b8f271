/*
 * Maps a nullable environment type to the drawable id of the blotter card type image. Null comes
 * back as null. Demo and Live each pick their own drawable, and any other value throws
 * ArgumentOutOfRangeException. The static Instance is the shared converter that bindings pass in.
 */
using System;

using Common.Domain.Account;

using MvvmCross.Platform.Converters;
using MvvmCross.Platform;

namespace Mobile.Droid.miriNex.Views.Blotter.Converters
{
    public class EnvironmentTypeToCardTypeImageIdConverter : MvxValueConverter<EnvironmentType?, int?>
    {
        protected override int? Convert(EnvironmentType? value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The null check runs first, so an absent value never counts as out of range.
            if (!value.HasValue)
            {
                return null;
            }

            if (value.HasValue)
            {
                switch (value.Value)
                {
                    case global::Common.Domain.Account.EnvironmentType.Demo:
                        return Resource.Drawable.blotter_card_type_demo;

                    case global::Common.Domain.Account.EnvironmentType.Live:
                        return Resource.Drawable.blotter_card_type_live;
                }
            }

            throw new ArgumentOutOfRangeException("value", value, null);
        }

        public static EnvironmentTypeToCardTypeImageIdConverter Instance { get; } = new EnvironmentTypeToCardTypeImageIdConverter();
    }
}
