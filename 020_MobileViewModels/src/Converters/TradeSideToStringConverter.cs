/*
 * Gives the localized name of a trade side, or empty text when there is none; the static Convert
 * serves code outside bindings.
 */
using System;
using System.Globalization;
using Common.Domain;
using Common.ViewModels.Positions;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
	public class TradeSideToStringConverter : MvxValueConverter<TradeSide?, string>
	{
		protected override string Convert(TradeSide? value, Type targetType, object parameter, CultureInfo culture)
		{
			return Convert(value);
		}

		public static string Convert(TradeSide? tradeSide)
		{
			if (tradeSide != null)
			{
				switch (tradeSide)
				{
					case TradeSide.Buy:
					case TradeSide.Sell:
						return tradeSide.Value.ToLocalizedString();
				}
			}
			else
			{
				return string.Empty;
			}

			// Reached only when a non-null value is neither Buy nor Sell, since the switch has no
			// default branch.
			throw new ArgumentOutOfRangeException(nameof(tradeSide), tradeSide, null);
		}

		public static readonly TradeSideToStringConverter Instance = new TradeSideToStringConverter();
	}
}
