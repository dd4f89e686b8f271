/*
 * Blotter entry with its type fixed to Withdrawal. It stores the amount, note, transaction id,
 * balance and account credentials read-only, exactly as passed.
 */
using Common.Domain.Account;

namespace Mobile.Domain.Blotter.Events
{
	public class WithdrawalBlotterItem : BlotterItemBase, IWithdrawalBlotterItem
	{
		/// <summary>
		/// dynamicAndNotUniqueId goes unchanged to the base. TransactionId is a separate value kept
		/// on this item.
		/// </summary>
		public WithdrawalBlotterItem(long dynamicAndNotUniqueId, System.DateTime utcItemTime, string analyticItemType, decimal amount, string note, long transactionId, decimal balance,
			ITraderCredentials traderCredentials)
			: base(dynamicAndNotUniqueId, BlotterItemType.Withdrawal, utcItemTime, analyticItemType)
		{
			Amount = amount;
			Note = note;
			TransactionId = transactionId;
			Balance = balance;
			TraderCredentials = traderCredentials;
		}

		public decimal Balance { get; }
		public decimal Amount { get; }
		public long TransactionId { get; }
		public string Note { get; }

		public ITraderCredentials TraderCredentials { get; }
	}
}
