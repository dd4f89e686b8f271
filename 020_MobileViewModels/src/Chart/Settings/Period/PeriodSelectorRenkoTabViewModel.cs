/*
 * Supplies the Renko tab of the period selector: the shared tab base does the work, and this class
 * only fixes the frame kind to RenkoFrame, the analytics screen id and the non-localized title
 * "Renko".
 */
using Common.Domain.ChartFrames;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.AlgoModel.Chart;

namespace Mobile.ViewModels.Chart.Settings.Period;

/// <summary>
/// Registered per dependency, so each resolution yields a new tab instance.
/// </summary>
[Export(InstanceKind.PerDependency, typeof(IPeriodSelectorRenkoTabViewModel))]
public class PeriodSelectorRenkoTabViewModel : PeriodSelectorTabViewModelBase, IPeriodSelectorRenkoTabViewModel
{
	public PeriodSelectorRenkoTabViewModel(
		IChartFramePeriodContext chartFramePeriodContext,
		IPeriodSelectorItemViewModelFactory periodSelectorItemViewModelFactory,
		IPrivateCancellationTokenFactory privateCancellationTokenFactory)
		: base(chartFramePeriodContext, periodSelectorItemViewModelFactory, privateCancellationTokenFactory)
	{
	}

	public override ChartFramePeriodType ChartFramePeriodType => ChartFramePeriodType.RenkoFrame;

	public override string AnalyticScreenId => "PeriodSelectorRenko";

	public override string Title => "Renko";
}
