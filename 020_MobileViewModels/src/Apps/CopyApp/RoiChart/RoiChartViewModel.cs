/*
 * Chart view model that mirrors an IRoiDataSource. Rois is a calculated field over the source's
 * Rois and is refreshed whenever the source raises Updated. The field's callback pushes the
 * source's PeriodRoi and the current period into the extremum view model. Setting
 * StrategyRoiPeriod also forwards the period to the source, which refetches.
 */
using System.Collections.Generic;
using Common.ViewModels.NotifyPropertyChanged;
using Common.ViewModels.Threading;
using Core.Container;
using Mobile.Domain.Copy.Roi;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
    public class RoiChartViewModel : ViewModel, IRoiChartViewModel
    {
        private readonly IRoiDataSource _roiDataSource;
        private readonly ICalculatedField<IReadOnlyList<Roi>> _roiField;
        private StrategyRoiPeriod _statisticPeriod;

        public RoiChartViewModel(IRoiDataSource roiDataSource, bool isLive,
            StrategyRoiPeriod strategyRoiPeriod, IFactory<IRoiExtremumViewModel> roiExtremumViewModelFactory)
        {
            _roiDataSource = roiDataSource;
            IsLive = isLive;
            ExtremumViewModel = roiExtremumViewModelFactory.Create();

            _statisticPeriod = strategyRoiPeriod;
            _roiField = this.CreateCalculatedField(nameof(Rois), () => _roiDataSource.Rois, UpdateExtremumViewModel);

            _roiDataSource.Updated += OnRoiDataSourceUpdated;

            // Runs once here so the extremum reflects the source's seeded data before any update
            // arrives.
            UpdateExtremumViewModel();
        }

        public StrategyRoiPeriod StrategyRoiPeriod
        {
            get => _statisticPeriod;
            set
            {
                _statisticPeriod = value;
                _roiDataSource.StrategyRoiPeriod = value;
            }
        }

        public bool IsLive { get; }

        public IReadOnlyList<Roi> Rois => _roiField.Value;
        public IRoiExtremumViewModel ExtremumViewModel { get; }

        protected virtual void OnRoiDataSourceUpdated()
        {
            _roiField.Refresh();
        }

        private void UpdateExtremumViewModel()
        {
            ExtremumViewModel.Roi = _roiDataSource.PeriodRoi;
            ExtremumViewModel.Period = _statisticPeriod;
        }

        /// <summary>
        /// The view model owns both the data source and the extremum view model and disposes them,
        /// so neither may be shared with another chart.
        /// </summary>
        public virtual void Dispose()
        {
            _roiDataSource.Updated -= OnRoiDataSourceUpdated;
            _roiDataSource.Dispose();
            ExtremumViewModel.Dispose();
        }
    }
}
