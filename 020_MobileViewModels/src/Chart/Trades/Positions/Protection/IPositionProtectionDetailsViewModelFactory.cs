/*
 * Creates the protection details view model for a position's protection, with the same parameters
 * as the pending order factory.
 */
using Mobile.Domain.Protection;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
	public interface IPositionProtectionDetailsViewModelFactory
	{
		IProtectionDetailsViewModel Create(IProtection protection, IProtectionPriceValueSource protectionPriceValueSource);
	}
}
