/*
 * Creates the full-screen target details view model from a symbol context and a target context.
 */
using Mobile.Domain.Context;
using Mobile.ViewModels.Targets.Trade;

namespace Mobile.ViewModels.Chart.Targets.Details
{
	public interface ITargetDetailsViewModelFactory
	{
		ITargetDetailsViewModel Create(ISymbolContext symbolContext, ITargetContext targetContext);
	}
}
