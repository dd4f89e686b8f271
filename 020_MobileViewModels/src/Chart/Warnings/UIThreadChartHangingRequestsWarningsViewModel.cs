/*
 * UI-thread wrapper that creates and disposes its main-thread warnings view model through the
 * dispatcher. MainThreadViewModel stays null until the queued initialisation runs on the main
 * thread. Dispose cancels the private token, so a creation that has not started yet is dropped,
 * and then queues disposal of whatever model exists. The disposal is queued with
 * PublicCancellationToken.None, so the just-cancelled token cannot stop it.
 */
namespace Mobile.ViewModels.Chart.Warnings
{
    using Core.Container;
    using Core.Container.Attributes;
    using Core.Framework.Extension.Cancellation;
    using Core.Framework.Extension.Threading;
    using Context;

    [Export(InstanceKind.PerDependency, typeof(IUIThreadChartHangingRequestsWarningsViewModel))]
    public sealed class UIThreadChartHangingRequestsWarningsViewModel : IUIThreadChartHangingRequestsWarningsViewModel
    {
        #region Fields

        private readonly IChartContext _chartContext;
        private readonly IFactory<IChartContext, IMainThreadChartHangingRequestsWarningsViewModel>
            _mainThreadChartHangingRequestsWarningsViewModelFactory;

        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IPrivateCancellationToken _privateCancellationToken;

        #endregion

        #region Constructors

        public UIThreadChartHangingRequestsWarningsViewModel(IChartContext chartContext,
            IFactory<IChartContext, IMainThreadChartHangingRequestsWarningsViewModel>
                mainThreadChartHangingRequestsWarningsViewModelFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory, IMainThreadDispatcher mainThreadDispatcher)
        {
            _chartContext = chartContext;
            _mainThreadChartHangingRequestsWarningsViewModelFactory = mainThreadChartHangingRequestsWarningsViewModelFactory;
            _mainThreadDispatcher = mainThreadDispatcher;
            _privateCancellationToken = privateCancellationTokenFactory.Create();

            // Creation is deferred to the main thread, so readers must allow MainThreadViewModel
            // to be null for a while after construction.
            _mainThreadDispatcher.ExecuteAsync(InitializeMainThreadViewModel, DispatcherPriority.High,
                _privateCancellationToken.PublicToken);
        }

        private void InitializeMainThreadViewModel()
        {
            MainThreadViewModel = _mainThreadChartHangingRequestsWarningsViewModelFactory.Create(_chartContext);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Set only by InitializeMainThreadViewModel on the main thread.
        /// </summary>
        public IMainThreadChartHangingRequestsWarningsViewModel MainThreadViewModel { get; private set; }

        private void DisposeInMainThread()
        {
            // The null check covers a Dispose that arrives before creation ran, or whose creation
            // was cancelled.
            MainThreadViewModel?.Dispose();
        }

        public void Dispose()
        {
            // Cancelling first stops a still-pending creation. That way disposal does not race a
            // model being created afterwards.
            _privateCancellationToken.Cancel();
            _mainThreadDispatcher.ExecuteAsync(DisposeInMainThread, DispatcherPriority.High, PublicCancellationToken.None);
        }

        #endregion
    }
}
