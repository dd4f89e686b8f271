/*
 * Creates the value source for a protection's profit formatted with a prefix, given the protection
 * and its protection price value source.
 */
using Mobile.Domain.Protection;
using Common.Domain.ValueSources;
using Mobile.ViewModels.Chart.Trades.Positions.Protection;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection.Details
{
	public interface IProtectionProfitFormattedWithPrefixValueSourceFactory
	{
		IProtectionProfitFormattedWithPrefixValueSource Create(IProtection protection, IProtectionPriceValueSource protectionPriceValueSource);
	}
}
