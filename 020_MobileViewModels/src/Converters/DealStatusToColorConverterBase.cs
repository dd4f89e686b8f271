/*
 * Maps a deal's status to one of two colours supplied by a derived class, with TColor left open so
 * each platform layer can use its own colour type.
 */
using System;
using System.Globalization;
using Common.Domain.Deals;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
	public class DealStatusToColorConverterBase<TColor> : MvxValueConverter<DealStatus, TColor>
	{
		private readonly TColor _negativeColor;
		private readonly TColor _positiveColor;

		/// <summary>
		/// Protected, so only subclasses create instances; the argument order is positive colour
		/// first, then negative.
		/// </summary>
		protected DealStatusToColorConverterBase(TColor positiveColor, TColor negativeColor)
		{
			_positiveColor = positiveColor;
			_negativeColor = negativeColor;
		}

		protected override TColor Convert(DealStatus value, Type targetType, object parameter, CultureInfo culture)
		{
			switch (value)
			{
				case DealStatus.Filled:
				case DealStatus.PartiallyFilled:
					return _positiveColor;

				case DealStatus.InternallyRejected:
				case DealStatus.Rejected:
				case DealStatus.NonExecuted:
				case DealStatus.Error:
					return _negativeColor;

				default:
					// Statuses not listed above throw, so a new DealStatus must be placed in one
					// of the two groups.
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
}
