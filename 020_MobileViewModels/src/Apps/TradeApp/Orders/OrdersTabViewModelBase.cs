/*
 * Base for order list tabs. It filters the pending order repository with the filter supplied by
 * the subclass, maps each matching order to an order view model, keeps them sorted by open time
 * and exposes them as a UI-thread collection. Each change of the sorted collection refreshes the
 * cancel-all visibility and the order count, and a count change in turn refreshes the badge text.
 * Cancel-all asks for confirmation, then hands the filtered orders to the cancel service, whose
 * busy flag enables or disables the command. Base Dispose detaches every handler attached in the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container;
using Core.Framework.Extension;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Trading.Orders;
using Common.ViewModels.Collections;
using Common.ViewModels.Collections.Sorting;
using Common.ViewModels.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.ParametersFactory;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Main.ActionButton;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    public abstract class OrdersTabViewModelBase : TabOrScreenViewModel, IOrdersTabViewModel
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(OrdersTabViewModelBase));

        private readonly ICalculatedField<string> _badgeText;
        private readonly ICancelPendingOrdersService _cancelPendingOrdersService;
        private readonly IDialogService _dialogService;
        private readonly ICalculatedField<bool> _isCancelAllVisible;
        private readonly ICalculatedField<int> _ordersCount;
        private readonly ISortedViewModelCollection<IOrderViewModel> _sortedViewModelCollection;
        private readonly IOrdersTabViewModelToolbarItemsProvider _tabToolbarItemsProvider;

        /// <summary>
        /// Protected so derived tabs can call Refresh when the criteria behind their filter change.
        /// </summary>
        protected readonly IFilteredRepositoryItemsCollection<IOrder> FilteredOrders;

        protected OrdersTabViewModelBase(
            IRepositoryItemsFilter<IOrder> itemsFilter,
            ICreateLimitOrderParametersFactory createLimitOrderParametersFactory,
            IPendingOrderRepository pendingOrderRepository,
            IDialogService dialogService,
            ICancelPendingOrdersService cancelPendingOrdersService,
            IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
            IFactory<IOrder, IOrderViewModel> viewModelFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            ICreateOrderActionButtonCommandFactory createOrderActionButtonCommandFactory,
            IFactory<IOrdersTabViewModelToolbarItemsProvider> ordersTabViewModelToolbarItemsProvider)
        {
            LoadingStatusViewModel = loadingStatusViewModelFactory.Create(pendingOrderRepository);
            _dialogService = dialogService;
            _cancelPendingOrdersService = cancelPendingOrdersService;

            FilteredOrders =
                filteredRepositoryItemsCollectionFactory.Create(pendingOrderRepository.Items, itemsFilter);

            // The arguments are swapped, so open times sort newest first. For 10:00 and 11:00 the
            // call becomes CompareOpenTime(11:00, 10:00), which is positive, so 10:00 goes after
            // 11:00. The swap also moves orders with no open time ahead of timed ones.
            var comparer = new ItemsRelayComparer<IOrderViewModel>((first, second) => CompareOpenTime(second, first));

            // The third argument pairs an order with a view model when the order's Id equals the
            // view model's OrderId.
            _sortedViewModelCollection = viewModelCollectionFactory.CreateSorted(FilteredOrders,
                viewModelFactory.Create,
                (model, viewModel) => model.Id == viewModel.OrderId,
                comparer);

            _sortedViewModelCollection.Changed += OnCollectionChanged;
            // Sorting and change handling run on the underlying collection. Items is the UI-thread
            // wrapper that callers see and that Dispose releases.
            Items = _sortedViewModelCollection.AsUIThreadCollection();

            _cancelPendingOrdersService.IsBusyChanged += OnIsBusyChanged;

            // CanCancelAll is queried again through OnIsBusyChanged each time the cancel service
            // reports a busy change.
            CancelAllCommand = new MobileRelayCommand(CancelAll, CanCancelAll);

            ActionButtonCommand = createOrderActionButtonCommandFactory.Create(createLimitOrderParametersFactory);

            // CalculateBadgeText reads _ordersCount, so the badge follows collection changes only
            // through the count's Changed event.
            _isCancelAllVisible = this.CreateCalculatedField(nameof(IsCancelAllVisible), CalculateIsCancelAllVisible);
            _ordersCount = this.CreateCalculatedField(nameof(OrdersCount), () => _sortedViewModelCollection.Count);
            _ordersCount.Changed += OnOrdersCountChanged;
            _badgeText = this.CreateCalculatedField(nameof(BadgeText), CalculateBadgeText);
            _tabToolbarItemsProvider = ordersTabViewModelToolbarItemsProvider.Create();
        }

        public string AnalyticScreenId => "Orders";

        public bool IsCancelAllVisible => _isCancelAllVisible.Value;

        public IMobileCommand CancelAllCommand { get; }

        public ILoadingStatusViewModel LoadingStatusViewModel { get; }

        public int OrdersCount => _ordersCount.Value;

        public UIThreadCollection<IOrderViewModel> Items { get; }

        public string Title => MobileStrings.Orders;

        public ActionButtonCommand ActionButtonCommand { get; }

        public string TabInfoMessage => null;

        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection =>
            _tabToolbarItemsProvider.TabToolbarItemViewModelCollection;

        public string BadgeText => _badgeText.Value;

        /// <summary>
        /// Returns null when the count is zero or less, and otherwise the count as text; for
        /// example, 3 orders give "3".
        /// </summary>
        private string CalculateBadgeText()
        {
            var ordersCount = _ordersCount.Value;

            if (ordersCount <= 0)
            {
                return null;
            }

            return ordersCount.ToString();
        }

        private void OnOrdersCountChanged()
        {
            _badgeText.Refresh();
        }

        /// <summary>
        /// Cancel-all is offered only when more than one order is listed; a count of 1 fails the
        /// test.
        /// </summary>
        private bool CalculateIsCancelAllVisible()
        {
            return _sortedViewModelCollection.Count > 1;
        }

        private void OnIsBusyChanged()
        {
            CancelAllCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Blocks another cancel-all while the service is still busy with an earlier request.
        /// </summary>
        private bool CanCancelAll()
        {
            return !_cancelPendingOrdersService.IsBusy;
        }

        /// <summary>
        /// Async void, as the relay command invokes it. Cancelling happens only if the dialog
        /// succeeded with a true answer, and it covers FilteredOrders, not every order in the
        /// repository.
        /// </summary>
        private async void CancelAll()
        {
            var result = await _dialogService.ShowConfirmationAsync(
                title: MobileStrings.CancelAllOrders,
                content: MobileStrings.Orders_CancelAllConfirmationText,
                okButton: MobileStrings.Yes,
                cancelButton: MobileStrings.No,
                cancellationToken: PublicCancellationToken.None);

            if (result.SucceededWith(true))
            {
                _cancelPendingOrdersService.Cancel(FilteredOrders);
            }
        }

        private void OnCollectionChanged()
        {
            _isCancelAllVisible.Refresh();
            _ordersCount.Refresh();
        }

        /// <summary>
        /// On its own this sorts earlier times first and places a first argument with no open time
        /// after the other. When both times are missing it still returns 1.
        /// </summary>
        private static int CompareOpenTime(IOrderViewModel first, IOrderViewModel second)
        {
            if (first.OpenTime?.Value == null)
            {
                return 1;
            }

            if (second.OpenTime?.Value == null)
            {
                return -1;
            }

            var firstOpenTime = first.OpenTime.Value.Value;

            return firstOpenTime.CompareTo(second.OpenTime.Value.Value);
        }

        /// <summary>
        /// Detaches the constructor's handlers and disposes owned objects. SymbolOrdersTabViewModel
        /// detaches its own handler before calling this.
        /// </summary>
        public virtual void Dispose()
        {
            _logger.Info($"Dispose {nameof(OrdersTabViewModelBase)}. HashCode: {GetHashCode()}");

            ActionButtonCommand.Dispose();

            _sortedViewModelCollection.Changed -= OnCollectionChanged;
            _cancelPendingOrdersService.IsBusyChanged -= OnIsBusyChanged;
            _ordersCount.Changed -= OnOrdersCountChanged;
            _tabToolbarItemsProvider.Dispose();

            CancelAllCommand.Dispose();
            LoadingStatusViewModel.Dispose();
            Items.Dispose();
            FilteredOrders.Dispose();
        }
    }
}
