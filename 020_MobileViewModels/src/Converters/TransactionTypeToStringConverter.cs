/*
 * Maps three transaction types to their localized display labels for binding, through one shared
 * instance.
 */
using System;
using System.Globalization;
using Common.Domain.Trade;
using MvvmCross.Platform.Converters;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Converters
{
    public class TransactionTypeToStringConverter : MvxValueConverter<TransactionType, String>
    {
        public static readonly TransactionTypeToStringConverter Instance = new TransactionTypeToStringConverter();

        protected override String Convert(TransactionType value, Type targetType, Object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case TransactionType.Deposit:
                    return MobileStrings.DepositAsNoun;

                case TransactionType.Withdraw:
                    return MobileStrings.WithdrawalAsNoun;

                case TransactionType.ClosePosition:
                    return MobileStrings.ClosePosition;

                default:
                    // Any other TransactionType value throws ArgumentOutOfRangeException with the
                    // value attached, so a new enum member needs a case here.
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
