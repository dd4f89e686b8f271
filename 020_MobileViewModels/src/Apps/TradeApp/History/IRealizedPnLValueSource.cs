/*
 * Supplies a decimal value; the interface itself declares no members of its own.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
	public interface IRealizedPnLValueSource : IValueSourcePerDependency<decimal>
	{
	}
}
