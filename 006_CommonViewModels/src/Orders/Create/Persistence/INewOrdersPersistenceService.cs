/*
 * Stores and returns a default decimal value for each symbol, for use by new order forms.
 */
using Common.Domain.Symbols;

namespace Common.ViewModels.Orders.Create.Persistence
{
	public interface INewOrdersPersistenceService
	{
		decimal GetDefaultValueFor(ISymbol symbol);

		void SetDefaultValue(ISymbol symbol, decimal value);
	}
}
