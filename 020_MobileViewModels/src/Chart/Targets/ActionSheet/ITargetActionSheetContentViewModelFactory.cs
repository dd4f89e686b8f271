/*
 * Builds an action sheet content view model from a symbol context, a target context and a target
 * trade listener.
 */
using Mobile.Domain.Context;
using Mobile.ViewModels.Targets.Trade;

namespace Mobile.ViewModels.Chart.Targets.ActionSheet
{
	public interface ITargetActionSheetContentViewModelFactory
	{
		ITargetActionSheetContentViewModel Create
		(
			ISymbolContext symbolContext,
			ITargetContext targetContext,
			ITargetTradeListener targetTradeListener);
	}
}
