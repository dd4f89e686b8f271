/*
 * Extends the ROI chart with X and Y axes and markers for the lowest and highest ROI. The
 * constructor creates the two axis view models and two extremum view models, then fills them from
 * the current Rois. Each time the data source updates, the base handling runs first, and then the
 * markers and axis ranges are recomputed. Dispose disposes all four children before the base.
 */
using Core.Container;
using Mobile.Domain.Copy.Roi;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes
{
    public class RoiChartWithAxesViewModel : RoiChartViewModel, IRoiChartWithAxesViewModel
    {
        public RoiChartWithAxesViewModel(
            IRoiDataSource roiDataSource,
            bool isLive,
            StrategyRoiPeriod strategyRoiPeriod,
            IFactory<IRoiExtremumViewModel> roiExtremumViewModelFactory,
            IFactory<IAxisXViewModel> xViewModelFactory,
            IFactory<IAxisYViewModel> axisYViewModelFactory) :
            base(roiDataSource, isLive, strategyRoiPeriod, roiExtremumViewModelFactory)
        {
            AxisXViewModel = xViewModelFactory.Create();
            AxisYViewModel = axisYViewModelFactory.Create();
            MinimumExtremumViewModel = roiExtremumViewModelFactory.Create();
            MaximumExtremumViewModel = roiExtremumViewModelFactory.Create();

            // Runs only after all four children exist, because it writes to each of them.
            UpdateExtremumAndAxes();
        }

        public IAxisYViewModel AxisYViewModel { get; }

        public IAxisXViewModel AxisXViewModel { get; }

        public IRoiExtremumViewModel MinimumExtremumViewModel { get; }

        public IRoiExtremumViewModel MaximumExtremumViewModel { get; }

        protected override void OnRoiDataSourceUpdated()
        {
            base.OnRoiDataSourceUpdated();

            UpdateExtremumAndAxes();
        }

        private void UpdateExtremumAndAxes()
        {
            // The Y axis gets the rounded form of the same value range the markers use. The X axis
            // is computed separately from the dates of Rois.
            var minMax = Rois.GetRoiMinMaxByValue();
            MinimumExtremumViewModel.Roi = minMax.Min;
            MaximumExtremumViewModel.Roi = minMax.Max;

            AxisXViewModel.MinMax = Rois.GetRoiDateMinMax();
            AxisYViewModel.MinMax = minMax.GetRoundedRoiMinMax();
        }

        /// <summary>
        /// These four were created by this class, so it disposes them before the base class cleans
        /// up its own resources.
        /// </summary>
        public override void Dispose()
        {
            AxisXViewModel.Dispose();
            AxisYViewModel.Dispose();
            MinimumExtremumViewModel.Dispose();
            MaximumExtremumViewModel.Dispose();

            base.Dispose();
        }
    }
}
