/*
 * Builds the chart panel's list of trade view models. Positions and pending orders that pass the
 * chart's filters are merged into one collection, limited by the build's per-chart maximum with a
 * last-updated comparer, and each item of the limited set becomes a position or pending-order view
 * model. The unlimited merged count drives a warning icon, and a command shows a dialog explaining
 * the cap. Creation and disposal both assert the main thread.
 */
using System;
using Common.Domain;
using Common.Domain.Application.Configuration;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Repositories.Collections.Joint;
using Common.Domain.Repositories.Collections.LimitedCapacity;
using Common.Domain.Trading;
using Common.Domain.Trading.History;
using Common.Domain.Trading.Orders;
using Common.Domain.Trading.Positions;
using Common.ViewModels.Collections;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Trades.PendingOrders;
using Mobile.ViewModels.Chart.Trades.PendingOrders.Filter;
using Mobile.ViewModels.Chart.Trades.Positions;
using Mobile.ViewModels.Chart.Trades.Positions.Filter;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Trades
{
    /// <summary>
    /// Per-dependency export, so each panel gets its own instance owning its own collections, which
    /// Dispose releases.
    /// </summary>
    [Export(InstanceKind.PerDependency, "Chart", typeof(IMainThreadTradeCollectionViewModel))]
    public class MainThreadTradeCollectionViewModel: ViewModel, IMainThreadTradeCollectionViewModel
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IFactory<IOrder, IPanelContext, IChartPendingOrderViewModel> _chartPendingOrderViewModelFactory;
        private readonly IFactory<IPosition, IPanelContext, IChartPositionViewModel> _chartPositionViewModelFactory;
        private readonly IDialogService _dialogService;
        private readonly ICalculatedField<bool> _isWarningImageVisibleField;
        private readonly ILimitedCapacityRepositoryItems<IDomainObjectWithId> _limitedTrades;
        private readonly IChartPendingOrderCollection _orders;
        private readonly IPanelContext _panelContext;
        private readonly IChartPositionCollection _positions;
        private readonly IJointRepositoryItemsCollection<IDomainObjectWithId> _trades;

        public MainThreadTradeCollectionViewModel(
            IPanelContext panelContext,
            IChartPositionFilterFactory chartPositionFilterFactory,
            IChartPendingOrderFilterFactory chartPendingOrderFilterFactory,
            IFactory<IRepositoryItemsFilter<IPosition>, IChartContext, IChartPositionCollection> chartPositionCollectionFactory,
            IFactory<IRepositoryItemsFilter<IOrder>, IChartContext, IChartPendingOrderCollection> pendingOrderCollectionFactory,
            IFactory<IPosition, IPanelContext, IChartPositionViewModel> chartPositionViewModelFactory,
            IFactory<IOrder, IPanelContext, IChartPendingOrderViewModel> chartPendingOrderViewModelFactory,
            IJointRepositoryItemsCollectionFactory jointRepositoryItemsCollectionFactory,
            ILimitedCapacityRepositoryItemsFactory limitedCapacityRepositoryItemsFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IDialogService dialogService,
            IBuildConfiguration buildConfiguration)
        {
            ThreadAssert.IsMain();
            _panelContext = panelContext;
            _chartPendingOrderViewModelFactory = chartPendingOrderViewModelFactory;
            _chartPositionViewModelFactory = chartPositionViewModelFactory;
            _dialogService = dialogService;
            _buildConfiguration = buildConfiguration;
            var positionsFilter = chartPositionFilterFactory.Create(_panelContext.ChartContext);
            _positions = chartPositionCollectionFactory.Create(positionsFilter, _panelContext.ChartContext);

            var ordersFilter = chartPendingOrderFilterFactory.Create(_panelContext.ChartContext);
            _orders = pendingOrderCollectionFactory.Create(ordersFilter, _panelContext.ChartContext);

            // Merged collection of all filtered positions and orders before any cap; its count is
            // what the warning compares against.
            _trades = jointRepositoryItemsCollectionFactory.Create<IDomainObjectWithId>(
                _positions.Items,
                _orders.Items);
            
            // View models are made from this limited set, not from the merged one.
            _limitedTrades = limitedCapacityRepositoryItemsFactory.Create<IDomainObjectWithId>(
                _trades,
                _buildConfiguration.MaxPositionsAndOrdersPerChart,
                new PositionAndOrderUtcLastUpdatedComparer());

            // Each item of the limited set is mapped through CreateChartTradeViewModel, and the
            // result is exposed as a UI-thread collection.
            var viewModelsObservableCollection = viewModelCollectionFactory.Create<IDomainObjectWithId, IChartTradeViewModel>(_limitedTrades, CreateChartTradeViewModel);

            Items = viewModelsObservableCollection.AsUIThreadCollection();
            _isWarningImageVisibleField = CalculatedFields.CreateCalculatedField(this, nameof(IsWarningImageVisible), CalculateWarningImageVisibility);

            ShowLimitWarningDialogCommand = new MobileRelayCommand(ShowLimitWarningDialog);

            // Subscribed to the unlimited collection, so the warning reacts to trades beyond the
            // cap as well.
            _trades.Changed += OnTradesChanged;
        }

        public IUIThreadCollection<IChartTradeViewModel> Items { get; }
        public bool IsWarningImageVisible => _isWarningImageVisibleField.Value;
        public IMobileCommand ShowLimitWarningDialogCommand { get; }
        
        /// <summary>
        /// Shows the cap in a single-button message box with no title and no cancellation.
        /// </summary>
        private async void ShowLimitWarningDialog()
        {
            var message = MobileStrings.DueToMobileVersionPerformanceLimitationsYouCanSee_0_PositionsAndOrdersInOneChart.Format(_buildConfiguration.MaxPositionsAndOrdersPerChart);
            await _dialogService.ShowMessageBoxAsync(null, message, MobileStrings.OK, PublicCancellationToken.None);
        }

        private void OnTradesChanged()
        {
            _isWarningImageVisibleField.Refresh();
        }

        private bool CalculateWarningImageVisibility()
        {
            // True only when the merged count exceeds the cap: with a cap of 50, 50 trades hide
            // the icon and 51 show it.
            return _trades.Count > _buildConfiguration.MaxPositionsAndOrdersPerChart;
        }

        private IChartTradeViewModel CreateChartTradeViewModel(IDomainObjectWithId trade)
        {
            // Position is tested before order, so an item implementing both becomes a position
            // view model; anything else throws ArgumentOutOfRangeException.
            switch (trade)
            {
                case IPosition position:
                    return _chartPositionViewModelFactory.Create(position, _panelContext);
                case IOrder order:
                    return _chartPendingOrderViewModelFactory.Create(order, _panelContext);
                default: throw new ArgumentOutOfRangeException();
            }
        }

        public void Dispose()
        {
            ThreadAssert.IsMain();
            
            // Unsubscribes first so no refresh runs during teardown, then releases in reverse of
            // construction: command, view-model collection, limited set, merged collection, and
            // finally the order and position sources.
            _trades.Changed -= OnTradesChanged;
            ShowLimitWarningDialogCommand.Dispose();
            Items.Dispose();
            _limitedTrades.Dispose();
            _trades.Dispose();
            _orders.Dispose();
            _positions.Dispose();
        }
    }
}
