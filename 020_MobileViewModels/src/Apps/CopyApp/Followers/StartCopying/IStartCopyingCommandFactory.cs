/*
 * Builds the start copying command from four inputs: a strategy context, an amount value source, a
 * validator, and the start copying view model it serves.
 */
using Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
	public interface IStartCopyingCommandFactory
	{
		IStartCopyingCommand Create(
			IStrategyContext strategyContext,
			IAmountVariableValueSource amountValueSource,
			IStartCopyingViewModelValidator startCopyingViewModelValidator,
			IStartCopyingViewModel startCopyingViewModel);
	}
}
