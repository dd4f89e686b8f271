/*
 * Wraps one transaction in its display view model.
 */
using Common.Domain.Trade;

namespace Common.ViewModels.TradeWatch.Transactions
{
	public interface ITransactionViewModelFactory
	{
		ITransactionViewModel Create(ITransaction transaction);
	}
}
