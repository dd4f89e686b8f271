/*
 * Exposes one dispatcher's busy percentage as a bindable Loading value. It owns a LoadingMonitor
 * built from the dispatcher events and refreshes a calculated field whenever the monitor raises
 * Changed. The monitor is disposed together with this view model.
 */
using Common.ViewModels.Threading;
using Core.Container;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Threading;

namespace Mobile.Droid.ViewModels.TestTools.Performance.Loading
{
    public class LoadingViewModel : ViewModel, ILoadingViewModel
    {
        private readonly ICalculatedField<int> _loading;
        private readonly ILoadingMonitor _loadingMonitor;

        public LoadingViewModel(IThreadDispatcherEvents dispatcherEvents, IFactory<IThreadDispatcherEvents, ILoadingMonitor> loadingMonitorFactory)
        {
            _loadingMonitor = loadingMonitorFactory.Create(dispatcherEvents);
            _loadingMonitor.Changed += OnChanged;
            _loading = this.CreateCalculatedField(nameof(Loading), () => _loadingMonitor.Loading);
        }

        public int Loading => _loading.Value;

        /// <summary>
        /// Called once per monitor timer tick; Refresh makes the calculated field read the
        /// monitor's Loading value again.
        /// </summary>
        private void OnChanged()
        {
            _loading.Refresh();
        }

        public void Dispose()
        {
            _loadingMonitor.Dispose();
        }
    }
}
