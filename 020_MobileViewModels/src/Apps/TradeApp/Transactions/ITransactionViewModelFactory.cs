/*
 * Creates one transaction view model from a domain transaction.
 */
using Common.Domain.Trade;

namespace Mobile.ViewModels.Apps.TradeApp.Transactions;

public interface ITransactionViewModelFactory
{
	ITransactionViewModel Create(ITransaction parameter);
}
