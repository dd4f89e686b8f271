/*
 * Supplies the Standard tab of the period selector, relying on the shared tab base and setting
 * only the TimeFrame kind, the analytics screen id and a localized title.
 */
using Common.Domain.ChartFrames;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.AlgoModel.Chart;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Chart.Settings.Period;

[Export(InstanceKind.PerDependency, typeof(IPeriodSelectorStandardTabViewModel))]
public class PeriodSelectorStandardTabViewModel : PeriodSelectorTabViewModelBase, IPeriodSelectorStandardTabViewModel
{
	public PeriodSelectorStandardTabViewModel(
		IChartFramePeriodContext chartFramePeriodContext,
		IPeriodSelectorItemViewModelFactory periodSelectorItemViewModelFactory,
		IPrivateCancellationTokenFactory privateCancellationTokenFactory)
		: base(chartFramePeriodContext, periodSelectorItemViewModelFactory, privateCancellationTokenFactory)
	{
	}

	public override ChartFramePeriodType ChartFramePeriodType => ChartFramePeriodType.TimeFrame;

	/// <summary>
	/// The title is read from the localized strings once, when the instance is created, and kept
	/// for its lifetime.
	/// </summary>
	public override string Title { get; } = MobileStrings.StandardAsPluralAdjective;

	public override string  AnalyticScreenId => "PeriodSelectorStandard";
}
