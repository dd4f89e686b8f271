/*
 * Creates a nullable decimal profit value source for a protection from its protection price value
 * source.
 */
using Common.Domain.ValueSources;
using Mobile.Domain.Protection;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
	public interface IProtectionProfitValueSourceFactory
	{
		IValueSourcePerDependency<decimal?> Create(IProtection protection, IProtectionPriceValueSource protectionPriceValueSource);
	}
}
