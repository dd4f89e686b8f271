/*
 * Generic factory that builds a chart protection view model for one protection kind. It is
 * contravariant in TProtection, so a factory for IProtection can stand in for a factory of any
 * derived protection type.
 */
using Mobile.Domain.Protection;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;

namespace Mobile.ViewModels.Chart.Trades
{
	public interface IChartProtectionViewModelFactoryBase<in TProtection> where TProtection : IProtection
	{
		IChartProtectionViewModel Create(TProtection protection, IEntryPriceValidatableValueSource entryPriceValidatableValueSource, IPanelContext panelContext);
	}
}
