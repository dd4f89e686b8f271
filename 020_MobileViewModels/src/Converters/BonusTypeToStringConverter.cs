/*
 * Turns a bonus type into a localized noun for display through MvvmCross bindings, with deposit
 * and withdrawal each mapped to their own string and the shared Instance reused by every binding.
 */
using System;
using System.Globalization;
using Common.Domain.Bonuses;
using MvvmCross.Platform.Converters;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Converters
{
	public class BonusTypeToStringConverter : MvxValueConverter<BonusType, string>
	{
		protected override string Convert(BonusType value, Type targetType, object parameter, CultureInfo culture)
		{
			switch (value)
			{
				case BonusType.Deposit:
					return MobileStrings.DepositAsNoun;

				case BonusType.Withdrawal:
					return MobileStrings.WithdrawalAsNoun;

				default:
					// Any other BonusType value, including an undefined cast number, throws rather
					// than showing empty text.
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		public static readonly BonusTypeToStringConverter Instance = new BonusTypeToStringConverter();
	}
}
