/*
 * Period selector tab for tick-based chart frames. It only supplies the period type, the analytics
 * screen id and the title to the shared base.
 */
using Common.Domain.ChartFrames;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.AlgoModel.Chart;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    /// <summary>
    /// PerDependency export: each resolution through the factory gets its own tab instance.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IPeriodSelectorTickTabViewModel))]
    public class PeriodSelectorTickTabViewModel : PeriodSelectorTabViewModelBase, IPeriodSelectorTickTabViewModel
    {
        public PeriodSelectorTickTabViewModel(
            IChartFramePeriodContext chartFramePeriodContext,
            IPeriodSelectorItemViewModelFactory periodSelectorItemViewModelFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
            : base(chartFramePeriodContext, periodSelectorItemViewModelFactory, privateCancellationTokenFactory)
        {
        }

        /// <summary>
        /// The base constructor reads this to choose which time frames become items. It returns a
        /// constant, which is already available at that point.
        /// </summary>
        public override ChartFramePeriodType ChartFramePeriodType => ChartFramePeriodType.TickFrame;

        public override string AnalyticScreenId => "PeriodSelectorTick";

        public override string Title => "Tick";
    }
}
