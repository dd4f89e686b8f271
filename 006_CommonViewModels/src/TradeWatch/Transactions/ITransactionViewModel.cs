/*
 * A disposable balance transaction row: its ids, date and date string, type, amount and amount
 * string, note, and change type.
 */
using System;
using Common.Domain.Trade;

namespace Common.ViewModels.TradeWatch.Transactions
{
	public interface ITransactionViewModel : IDisposable
	{
		string TransactionTid { get; }

		long TransactionId { get; }

		DateTime ChangeBalanceDateTime { get; }

		string ChangeBalanceDateTimeString { get; }

		TransactionType TransactionType { get; }

		string AmountString { get; }

		string Note { get; }

		decimal Amount { get; }

		ChangeBalanceType ChangeBalanceType { get; }

		void InvalidateChangeBalanceDateTime();
	}
}
