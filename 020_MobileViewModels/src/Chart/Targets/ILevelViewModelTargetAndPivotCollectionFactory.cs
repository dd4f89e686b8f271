/*
 * Turns a target into an array of level view models limited to its target and pivot levels.
 */
using Common.Domain.Targets;
using Common.ViewModels.Charts.Targets;

namespace Mobile.ViewModels.Chart.Targets
{
	public interface ILevelViewModelTargetAndPivotCollectionFactory
	{
		ILevelViewModel[] CreateOnlyTargetAndPivot(ITarget target);
	}
}
