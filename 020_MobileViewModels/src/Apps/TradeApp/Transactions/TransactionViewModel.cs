/*
 * Fixed row for one transaction. It signs the amount and formats it once at construction with the
 * deposit asset's digits. It also exposes the time through a user-offset value source that Dispose
 * releases.
 */
using System;
using Common.Domain;
using Common.Domain.Trade;
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;
using Mobile.ViewModels.Base;


using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Transactions
{
    public class TransactionViewModel : ViewModel, ITransactionViewModel
    {
        public TransactionViewModel(
            ITransaction transaction,
            IUserOffsetTimeValueSourceFactory userOffsetTimeValueSourceFactory,
            IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource,
            IMoneyFormatter moneyFormatter)
        {
            Model = transaction;
            Date = userOffsetTimeValueSourceFactory.CreateViewModel(transaction.TransactionTime);
            Type = transaction.TransactionType;
            // Withdrawals become negative and every other type keeps its sign. A withdrawal of 250
            // yields -250; a deposit of 250 stays 250.
            Amount = transaction.Amount * (decimal) (Type == TransactionType.Withdraw ? -1 : 1);
            // The digits are read once here, so a later change to them does not reformat this
            // text.
            AmountText = moneyFormatter.FormatWithPrecision(Amount, depositAssetDigitsEagerValueSource.Value);
            ExternalNote = transaction.ExternalNote;
        }

        public IThreadSafeValueSourceViewModel<DateTime?> Date { get; }

        public TransactionType Type { get; }

        public decimal Amount { get; }

        public string AmountText { get; }

        public IDomainObjectWithId Model { get; }

        public string ExternalNote { get; }

        public void Dispose()
        {
            Date.Dispose();
        }
    }
}
