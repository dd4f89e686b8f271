/*
 * Picks a margin-combining strategy from the account's total margin calculation type.
 */
using Common.Domain.Account;

namespace Common.Domain.Trade.Calculations
{
	public interface IMarginPerSymbolCalculationStrategyFactory
	{
		IMarginPerSymbolCalculationStrategy Create(TotalMarginCalculationType totalMarginCalculationType);
	}
}
