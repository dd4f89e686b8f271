/*
 * Creates a default trade side context, which is a context holding a TradeSide.
 */
using Common.Domain;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Chart.Targets.ActionSheet
{
	public interface ITradeSideContextFactory
	{
		IContext<TradeSide> CreateDefault();
	}
}
