/*
 * Supplies the Range tab of the period selector: the shared tab base does the work, and this class
 * only fixes the frame kind to RangeFrame, the analytics screen id and the non-localized title
 * "Range".
 */
using Common.Domain.ChartFrames;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.AlgoModel.Chart;

namespace Mobile.ViewModels.Chart.Settings.Period;

/// <summary>
/// Registered per dependency, so each resolution yields a new tab instance.
/// </summary>
[Export(InstanceKind.PerDependency, typeof(IPeriodSelectorRangeTabViewModel))]
public class PeriodSelectorRangeTabViewModel : PeriodSelectorTabViewModelBase, IPeriodSelectorRangeTabViewModel
{
	public PeriodSelectorRangeTabViewModel(
		IChartFramePeriodContext chartFramePeriodContext,
		IPeriodSelectorItemViewModelFactory periodSelectorItemViewModelFactory,
		IPrivateCancellationTokenFactory privateCancellationTokenFactory)
		: base(chartFramePeriodContext, periodSelectorItemViewModelFactory, privateCancellationTokenFactory)
	{
	}

	public override ChartFramePeriodType ChartFramePeriodType => ChartFramePeriodType.RangeFrame;

	public override string AnalyticScreenId => "PeriodSelectorRange";

	public override string Title => "Range";
}
