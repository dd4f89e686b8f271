/*
 * Creates favourite time-frame button view models. Each receives the chosen period, the caller's
 * colours and chart context, and this factory's command factory and period context.
 */
using Common.Domain.ChartFrames;
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// Single; the period context is shared by all created buttons while colours and chart
    /// context come per call.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IFavoriteChartFramePeriodViewModelFactory))]
    public sealed class FavoriteChartFramePeriodViewModelFactory : IFavoriteChartFramePeriodViewModelFactory
    {
        private readonly IChartFramePeriodContext _chartFramePeriodContext;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

        public FavoriteChartFramePeriodViewModelFactory(IMobileRelayCommandFactory mobileRelayCommandFactory,
                                                        IChartFramePeriodContext chartFramePeriodContext)
        {
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
            _chartFramePeriodContext = chartFramePeriodContext;
        }

        /// <summary>
        /// All buttons share one period context, so a click on any of them raises the update that
        /// makes every button recheck IsSelected. Each created button subscribes to that update and
        /// must be disposed to detach.
        /// </summary>
        public IFavoriteChartFramePeriodViewModel Create(ChartFramePeriod chartFramePeriod,
                                                         IMainThreadChartColorsViewModel mainThreadChartColorsViewModel,
                                                         IThreadSafeChartContext threadSafeChartContext)
        {
            return new FavoriteChartFramePeriodViewModel(threadSafeChartContext,
                                                         mainThreadChartColorsViewModel,
                                                         chartFramePeriod,
                                                         _mobileRelayCommandFactory,
                                                         _chartFramePeriodContext);
        }
    }
}
