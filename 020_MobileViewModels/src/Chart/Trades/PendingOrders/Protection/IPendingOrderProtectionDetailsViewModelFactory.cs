/*
 * Creates the protection details view model for a pending order's protection from the protection
 * and its protection price value source.
 */
using Mobile.Domain.Protection;
using Mobile.ViewModels.Chart.Trades.Positions.Protection;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.Protection
{
	public interface IPendingOrderProtectionDetailsViewModelFactory
	{
		IProtectionDetailsViewModel Create(IProtection protection, IProtectionPriceValueSource protectionPriceValueSource);
	}
}
