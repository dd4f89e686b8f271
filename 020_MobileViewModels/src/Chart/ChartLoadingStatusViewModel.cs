/*
 * Reports whether chart history is still loading as the inverse of the data manager's
 * history-loaded flag, and forwards the manager's change event as a property-changed notification
 * for IsLoading.
 */
using Core.Container.Attributes;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IChartLoadingStatusViewModel))]
    public class ChartLoadingStatusViewModel : ViewModel, IChartLoadingStatusViewModel
    {
        private readonly IUIThreadReadOnlyDataManager _dataManager;

        public ChartLoadingStatusViewModel(IUIThreadReadOnlyDataManager dataManager)
        {
            _dataManager = dataManager;
            _dataManager.IsHistoryLoadedChanged += OnHistoryLoadedChanged;
        }

        public bool IsLoading => !_dataManager.IsHistoryLoaded;

        private void OnHistoryLoadedChanged()
        {
            RaisePropertyChanged(nameof(IsLoading));
        }

        public void Dispose()
        {
            // Detaches the handler added in the constructor; otherwise the data manager would keep
            // a reference to this view model.
            _dataManager.IsHistoryLoadedChanged -= OnHistoryLoadedChanged;
        }
    }
}
