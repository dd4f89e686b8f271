/*
 * Creates a blotter target details view model from the same symbol and target contexts that the
 * chart target factories take.
 */
using Mobile.Domain.Context;
using Mobile.ViewModels.Blotter.Items.Target;
using Mobile.ViewModels.Targets.Trade;

namespace Mobile.ViewModels.Chart.Targets.Details
{
	public interface IBlotterTargetDetailsViewModelFactory
	{
		IBlotterTargetDetailsViewModel Create(ISymbolContext symbolContext, ITargetContext targetContext);
	}
}
