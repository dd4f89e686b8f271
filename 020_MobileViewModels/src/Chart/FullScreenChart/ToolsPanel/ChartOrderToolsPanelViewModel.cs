/*
 * Backs the tool panel for a selected pending order on the full-screen chart. It reads the
 * selected trade from the shared chart context and, on every selection change, rebuilds the cancel
 * command for that order, or sets it to null when the selection is not an IOrder. The edit command
 * pushes the modify screen for the selected order and can execute only while the server connection
 * reports ready; its can-execute is re-raised on each ready change. Construction and disposal both
 * assert the main thread.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Trading.Orders;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    [Export(InstanceKind.PerDependency, typeof(IChartOrderToolsPanelViewModel))]
    public sealed class ChartOrderToolsPanelViewModel : ViewModel, IChartOrderToolsPanelViewModel
    {
        private readonly IFactory<IOrder, ICancelPendingOrderCommand> _cancelPendingOrderCommandFactory;
        private readonly INavigationService _navigationService;
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;

        private readonly IThreadSafeChartContext _threadSafeChartContext;
        /// <summary>
        /// Owned by this panel: it is disposed before being replaced or cleared and again in
        /// Dispose.
        /// </summary>
        private IMobileCommand _cancelCommand;

        public ChartOrderToolsPanelViewModel(IThreadSafeChartContext threadSafeChartContext,
            INavigationService navigationService,
            IServerConnectionStatusProvider serverConnectionStatusProvider,
            INavigationCommandFactory navigationCommandFactory,
            IFactory<ChartSize, IThreadSafeChartContext, IMainThreadChartColorsViewModel>
                mainThreadChartColorsViewModelFactory, IFactory<IOrder, ICancelPendingOrderCommand>
                cancelPendingOrderCommandFactory)
        {
            // Subscriptions to main-thread events and command creation are expected on the main
            // thread.
            ThreadAssert.IsMain();

            _threadSafeChartContext = threadSafeChartContext;
            _navigationService = navigationService;
            _serverConnectionStatusProvider = serverConnectionStatusProvider;
            _cancelPendingOrderCommandFactory = cancelPendingOrderCommandFactory;

            MainThreadChartColorsViewModel = mainThreadChartColorsViewModelFactory.Create(ChartSize.FullScreen,
                                                 _threadSafeChartContext);

            // The can-execute lambda reads IsReady each time it is queried, so only the change
            // notification from OnServerConnectionIsReadyChanged is needed to refresh it.
            EditCommand = navigationCommandFactory.Create(Edit, () => _serverConnectionStatusProvider.IsReady);

            _threadSafeChartContext.SelectedTradeContext.ChangedInMainThread += OnSelectedTradeChanged;
            _serverConnectionStatusProvider.IsReadyChanged += OnServerConnectionIsReadyChanged;
            // Builds the cancel command immediately, so a panel created while an order is already
            // selected has one without waiting for a change event.
            UpdateContextCommands();
        }

        public INavigationCommand EditCommand { get; }

        /// <summary>
        /// The setter raises the change notification so the view rebinds to the new command
        /// instance, including when it becomes null.
        /// </summary>
        public IMobileCommand CancelCommand
        {
            get => _cancelCommand;
            private set
            {
                _cancelCommand = value;
                RaisePropertyChanged(nameof(CancelCommand));
            }
        }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        /// <summary>
        /// Re-reads the selection at tap time. If it is no longer an order, nothing is pushed.
        /// </summary>
        private void Edit()
        {
            var pendingOrder = GetOrder();

            if (pendingOrder == null)
            {
                return;
            }

            var parameters = new ModifyPendingOrderViewModelParameters {OrderId = pendingOrder.Id};

            _navigationService.Push(typeof(ModifyPendingOrderViewModel), parameters);
        }

        private void OnServerConnectionIsReadyChanged()
        {
            EditCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The as cast yields null both when nothing is selected and when the selection is a
        /// different trade type, such as a position.
        /// </summary>
        private IOrder GetOrder()
        {
            return _threadSafeChartContext.SelectedTradeContext.MainThreadValue as IOrder;
        }

        private void OnSelectedTradeChanged()
        {
            UpdateContextCommands();
        }

        /// <summary>
        /// Example: when the selection moves from order A to order B, A's cancel command is
        /// disposed and a new one is created for B. If the selection moves to a position, the
        /// command is disposed and CancelCommand becomes null.
        /// </summary>
        private void UpdateContextCommands()
        {
            CancelCommand?.Dispose();

            var pendingOrder = GetOrder();

            if (pendingOrder == null)
            {
                CancelCommand = null;
                return;
            }

            CancelCommand = _cancelPendingOrderCommandFactory.Create(pendingOrder);
        }

        public void Dispose()
        {
            ThreadAssert.IsMain();

            _threadSafeChartContext.SelectedTradeContext.ChangedInMainThread -= OnSelectedTradeChanged;
            _serverConnectionStatusProvider.IsReadyChanged -= OnServerConnectionIsReadyChanged;

            EditCommand.Dispose();
            CancelCommand?.Dispose();
            MainThreadChartColorsViewModel.Dispose();
        }
    }
}
