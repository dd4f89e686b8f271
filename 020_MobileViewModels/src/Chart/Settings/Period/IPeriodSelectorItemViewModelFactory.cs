/*
 * Builds a period selector item from its text, its period, its initial selection and a bool
 * context that tells whether it is applied.
 */
using Common.Domain.ChartFrames;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Chart.Settings.Period
{
	public interface IPeriodSelectorItemViewModelFactory
	{
		IPeriodSelectorItemViewModel Create(string text,
			ChartFramePeriod chartFramePeriod,
			bool isSelected,
			IContext<bool> isAppliedContext);
	}
}
