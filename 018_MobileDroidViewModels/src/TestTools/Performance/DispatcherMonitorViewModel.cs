/*
 * Groups the monitors for one dispatcher under a title. The constructor builds a queue-size view
 * model and a loading view model, each from the same dispatcher, and Dispose disposes both
 * children.
 */
using Core.Container;
using Mobile.Droid.ViewModels.TestTools.Performance.Loading;
using Mobile.Droid.ViewModels.TestTools.Performance.QueueSize;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Threading;

namespace Mobile.Droid.ViewModels.TestTools.Performance
{
    public class DispatcherMonitorViewModel : ViewModel, IDispatcherMonitorViewModel
    {
        public DispatcherMonitorViewModel(string title,
            IMobileThreadDispatcher threadDispatcher,
            IFactory<IThreadDispatcherEvents, IQueueSizeViewModel> queueSizeViewModelFactory,
            IFactory<IThreadDispatcherEvents, ILoadingViewModel> loadingViewModelFactory)
        {
            Title = title;
            // The dispatcher is passed as IThreadDispatcherEvents, and both children use it as the
            // source of their scheduling events.
            QueueSizeViewModel = queueSizeViewModelFactory.Create(threadDispatcher);
            LoadingViewModel = loadingViewModelFactory.Create(threadDispatcher);
        }

        public ILoadingViewModel LoadingViewModel { get; }
        public string Title { get; }
        public IQueueSizeViewModel QueueSizeViewModel { get; }

        public void Dispose()
        {
            LoadingViewModel.Dispose();
            QueueSizeViewModel.Dispose();
        }
    }
}
