/*
 * Maps a price-alert condition to a two-position switch and back: LessOrEqual is the left item
 * (false) and GreaterOrEqual the right item (true), so the binding can run both ways.
 */
using System;
using System.Globalization;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
	public class ConditionTypeToIsSwitchRightItemSelectedConverter : MvxValueConverter<ConditionType, bool>
	{
		protected override bool Convert(ConditionType value, Type targetType, object parameter, CultureInfo culture)
		{
			switch (value)
			{
				case ConditionType.LessOrEqual:
					return false;

				case ConditionType.GreaterOrEqual:
					return true;

				default:
					// Any other condition throws, so a new ConditionType needs a case here before
					// it can be bound.
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		protected override ConditionType ConvertBack(bool value, Type targetType, object parameter, CultureInfo culture)
		{
			// Exact inverse of Convert, so a value round-trips unchanged.
			return value ? ConditionType.GreaterOrEqual : ConditionType.LessOrEqual;
		}

		public static readonly ConditionTypeToIsSwitchRightItemSelectedConverter Instance = new ConditionTypeToIsSwitchRightItemSelectedConverter();
	}
}
