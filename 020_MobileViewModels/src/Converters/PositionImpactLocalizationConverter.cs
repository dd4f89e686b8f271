/*
 * Describes whether a deal opens or closes a position as localized text; the static Convert lets
 * other code use the same wording without a binding.
 */
using System;
using System.Globalization;
using Common.Domain.Deals;
using MvvmCross.Platform.Converters;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Converters
{
	public class PositionImpactLocalizationConverter : MvxValueConverter<PositionImpact?, string>
	{
		protected override string Convert(PositionImpact? value, Type targetType, object parameter, CultureInfo culture)
		{
			return Convert(value);
		}

		public static string Convert(PositionImpact? value)
		{

			if (value.HasValue)
			{
				switch (value.Value)
				{
					case PositionImpact.Opening:
						return MobileStrings.Opening;

					case PositionImpact.Closing:
						return MobileStrings.Closing;

					default:
						// An undefined PositionImpact value throws.
						throw new ArgumentOutOfRangeException("value", value, null);
				}
			}

			// A missing value shows the localized not-available text rather than empty text.
			return MobileStrings.NA;



		}


		public static readonly PositionImpactLocalizationConverter Instance = new PositionImpactLocalizationConverter();
	}
}
