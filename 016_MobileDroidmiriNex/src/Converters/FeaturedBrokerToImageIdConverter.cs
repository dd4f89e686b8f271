/*
 * Binding converter that maps a featured broker to its banner drawable by matching the broker's
 * name against a fixed set of known names.
 */
using System;
using System.Globalization;
using Common.Domain.Application.Configuration;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public class FeaturedBrokerToImageIdConverter : MvxValueConverter<MobileFeaturedBroker, int>
	{
		public static readonly FeaturedBrokerToImageIdConverter Instance = new FeaturedBrokerToImageIdConverter();

		protected override int Convert(MobileFeaturedBroker value, Type targetType, object parameter, CultureInfo culture)
		{
			// The name is lower-cased before matching, so "Solsato" and "SOLSATO" match the same
			// case. A null broker or null name throws before the switch is reached.
			switch (value.Name.ToLower())
			{
				case "solsato":
					return Resource.Drawable.c_image_featured_solsato;
				case "obvevia":
					return Resource.Drawable.c_image_featured_obvevia;
				case "belsavio":
					return Resource.Drawable.c_image_featured_lorbefen;
				case "lorbetor":
					return Resource.Drawable.c_image_featured_lorbetor;
				// A broker name outside the four listed ones throws ArgumentOutOfRangeException
				// and does not fall back to a default image.
				default:
					throw new ArgumentOutOfRangeException(nameof(value.Name));
			}
		}
	}
}
