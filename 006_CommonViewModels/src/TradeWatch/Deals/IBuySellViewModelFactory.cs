/*
 * Creates a buy/sell view model for a deal, and may return null.
 */
using Common.Domain.Deals;
using JetBrains.Annotations;

namespace Common.ViewModels.TradeWatch.Deals
{
	public interface IBuySellViewModelFactory
	{
		[CanBeNull]
		IBuySellViewModel Create([NotNull] IBaseDeal deal);
	}
}
