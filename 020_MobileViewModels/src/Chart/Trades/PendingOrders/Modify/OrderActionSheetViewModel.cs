/*
 * Action sheet for the order currently selected on the chart. It reads the selection from the
 * chart context on the main thread and offers an edit command, which opens the modify screen, and
 * a cancel command bound to that order. Changes to the selection rebuild the cancel command and
 * refresh IsSelected. Changes to server readiness refresh whether Edit can run. Subscriptions and
 * both commands are released in Dispose on the main thread.
 */
using Core.Container.Attributes;
using Core.Container;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Trading.Orders;
using Common.ViewModels.Threading;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using System;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.Modify
{
    [Obsolete("ChartOrderToolsPanelViewModel")]
    [Export(InstanceKind.PerDependency, "Chart", typeof(Mobile.ViewModels.Chart.Trades.PendingOrders.Modify.IOrderActionSheetViewModel))]
    public class OrderActionSheetViewModel : Base.ViewModel, IOrderActionSheetViewModel
    {
        #region Fields

        /// <summary>
        /// True only while the selected trade is an order; recalculated when the selection changes.
        /// </summary>
        private readonly ICalculatedField<bool> _isSelectedField;
        private readonly IChartContext _chartContext;
        private readonly INavigationService _navigationService;
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
        private readonly IFactory<IOrder, ICancelPendingOrderCommand> _cancelPendingOrderCommandFactory;
        /// <summary>
        /// Rebuilt for each selected order and null when no order is selected.
        /// </summary>
        private IMobileCommand _cancelCommand;

        #endregion

        #region Constructors

        public OrderActionSheetViewModel(IChartContext chartContext, INavigationService navigationService,
            IServerConnectionStatusProvider serverConnectionStatusProvider,
            INavigationCommandFactory navigationCommandFactory,
            IFactory<IOrder, ICancelPendingOrderCommand> cancelPendingOrderCommandFactory)
        {
            _chartContext = chartContext;
            _navigationService = navigationService;
            _serverConnectionStatusProvider = serverConnectionStatusProvider;
            _cancelPendingOrderCommandFactory = cancelPendingOrderCommandFactory;
            _isSelectedField =
                CalculatedFields.CreateCalculatedField<bool>(this, nameof(IsSelected), () => GetOrder() != null);

            // Edit can run only while the server connection is ready; IsReadyChanged makes
            // bindings ask again.
            EditCommand = navigationCommandFactory.Create(Edit, () => _serverConnectionStatusProvider.IsReady);

            _chartContext.ThreadSafeChartContext.SelectedTradeContext.ChangedInMainThread += OnSelectedTradeChanged;
            _serverConnectionStatusProvider.IsReadyChanged += OnServerConnectionIsReadyChanged;
            // Called once here so CancelCommand matches a selection that already exists when the
            // view model is built.
            UpdateContextCommands();
        }
        #endregion

        #region Properties

        public bool IsSelected => _isSelectedField.Value;
        public INavigationCommand EditCommand { get; }

        public IMobileCommand CancelCommand
        {
            get => _cancelCommand;
            private set
            {
                _cancelCommand = value;
                RaisePropertyChanged(nameof(CancelCommand));
            }
        }

        #endregion

        #region Methods

        private void Edit()
        {
            // The selection is read again at run time, so a selection that has changed or is not
            // an order makes Edit do nothing.
            var order = GetOrder();
            if (order == null)
                return;

            var parameters = new ModifyPendingOrderViewModelParameters
            {
                OrderId = order.Id
            };

            // Only the order id is passed; the modify screen works from that id.
            _navigationService.Push(typeof(ModifyPendingOrderViewModel), parameters);
        }

        private void OnServerConnectionIsReadyChanged()
        {
            EditCommand.RaiseCanExecuteChanged();
        }

        private IOrder GetOrder()
        {
            // Any selected item that is not an IOrder gives null, just as having no selection
            // does.
            return _chartContext.ThreadSafeChartContext.SelectedTradeContext.MainThreadValue as IOrder;
        }

        private void OnSelectedTradeChanged()
        {
            // The commands are rebuilt before IsSelected refreshes, so the cancel command already
            // exists when bindings react to selection.
            UpdateContextCommands();
            _isSelectedField.Refresh();
        }

        private void UpdateContextCommands()
        {
            // The previous cancel command is disposed before it is replaced, whether or not a new
            // order is selected.
            CancelCommand?.Dispose();
            var order = GetOrder();
            if (order == null)
            {
                CancelCommand = null;
                return;
            }

            CancelCommand = _cancelPendingOrderCommandFactory.Create(order);
        }

        public void Dispose()
        {
            // Must run on the main thread, where the selection events it unsubscribes from are
            // raised.
            ThreadAssert.IsMain();

            _chartContext.ThreadSafeChartContext.SelectedTradeContext.ChangedInMainThread -= OnSelectedTradeChanged;
            _serverConnectionStatusProvider.IsReadyChanged -= OnServerConnectionIsReadyChanged;

            EditCommand.Dispose();
            CancelCommand?.Dispose();
        }

        #endregion
    }
}
