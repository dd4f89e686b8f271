/*
 * Chart view model for one trade that builds the entry-price line and the stop-loss and
 * take-profit protection view models from the same trade, and routes touch gestures to whichever
 * of them is being dragged. Selection comes from the chart's selected-trade context:
 * UpdateIsSelected runs at construction and on each main-thread change, and the private IsSelected
 * setter pushes the flag to both protections. Gestures arrive as TouchDown, then Scroll calls,
 * then TouchUp or CancelScroll; TouchDown stores the drag target and the ending call clears it.
 * Derived classes supply the long-tap behaviour.
 */
using Common.Domain;
using Common.Domain.Trade;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Protection;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;
using Mobile.ViewModels.Navigation;
using Core.Container;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Trades
{
    public abstract class ChartTradeViewModelBase<TEntryPriceViewModel, TTrade, TProtection>:BoundsViewModelBase, IChartTradeViewModel<TEntryPriceViewModel, TTrade>
        where TEntryPriceViewModel:ITradeEntryPriceViewModel
        where TTrade:IDomainObjectWithId
        where TProtection:IProtection
    {
        protected readonly INavigationService NavigationService;

        private readonly IDevFailService _devFailService;
        private readonly IEntryPriceValidatableValueSource _entryPriceValidatableValueSource;
        private readonly IPanelContext _panelContext;
        private bool _disposed;

        private bool _isSelected;
        /// <summary>
        /// Drag target chosen by the last TouchDown; null when no gesture is in progress or the tap
        /// hit nothing draggable.
        /// </summary>
        private IDraggableObject _selectedDraggableObject;
        public abstract void HandleLongTap();

        protected ChartTradeViewModelBase(
            INavigationService navigationService,
            TTrade trade, 
            IPanelContext panelContext,
            ITradeEntryPriceViewModelFactory<TTrade, TEntryPriceViewModel> entryPriceLineViewModelFactory,
            TProtection stopLossProtection,
            TProtection takeProfitProtection,
            IChartProtectionViewModelFactoryBase<TProtection> protectionViewModelFactory,
            IFactory<TTrade, IEntryPriceValidatableValueSource> entryPriceValueSourceFactory,
            IDevFailService devFailService)
        {
            ThreadAssert.IsMain();

            NavigationService = navigationService;
            _panelContext = panelContext;

            _panelContext
                .ChartContext
                .ThreadSafeChartContext
                .SelectedTradeContext
                .ChangedInMainThread += UpdateIsSelected;

            StopLossProtection = stopLossProtection;
            TakeProfitProtection = takeProfitProtection;
            _devFailService = devFailService;
            Trade = trade;
            TradeDomainObjectWithId = trade;

            // One entry-price source is created per trade and handed to the entry-price line and
            // both protections, so all three work against the same entry price.
            _entryPriceValidatableValueSource = entryPriceValueSourceFactory.Create(trade);

            EntryPrice = entryPriceLineViewModelFactory.Create(
                trade,
                panelContext,
                _entryPriceValidatableValueSource);

            StopLoss = protectionViewModelFactory.Create(
                StopLossProtection,
                _entryPriceValidatableValueSource, 
                panelContext);

            TakeProfit = protectionViewModelFactory.Create(
                TakeProfitProtection, 
                _entryPriceValidatableValueSource, 
                panelContext);

            // Runs last because the IsSelected setter calls into StopLoss and TakeProfit, which
            // must already exist; a trade that is already selected flips from false to true here
            // and both protections are told.
            UpdateIsSelected();
        }

        private bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected != value)
                {
                    StopLoss.SetIsSelected(value);
                    TakeProfit.SetIsSelected(value);
                    _isSelected = value;
                }
            }
        }
        
        private TProtection StopLossProtection { get; }
        private TProtection TakeProfitProtection { get; }

        public TTrade Trade { get; }
        public IDomainObjectWithId TradeDomainObjectWithId { get; }
        public TEntryPriceViewModel EntryPrice { get; }
        public IChartProtectionViewModel StopLoss { get; }
        public IChartProtectionViewModel TakeProfit { get; }

        /// <summary>
        /// Ends a drag. If a single protection was dragged, the other one, deselected at TouchDown,
        /// is selected again before the target finishes its own touch-up. The target is cleared
        /// even when the trade is not selected.
        /// </summary>
        public void TouchUp()
        {
            if (IsSelected && _selectedDraggableObject != null)
            {
                if (ReferenceEquals(_selectedDraggableObject, StopLoss))
                {
                    TakeProfit.SetIsSelected(true);
                }
                else if (ReferenceEquals(_selectedDraggableObject, TakeProfit))
                {
                    StopLoss.SetIsSelected(true);
                }
                _selectedDraggableObject.TouchUp();
            }
            
            _selectedDraggableObject = null;
        }

        /// <summary>
        /// Starts a drag only while this trade is selected. Tapping the stop loss deselects the
        /// take profit and vice versa, so only the dragged line stays highlighted; when no target
        /// is found nothing is touched.
        /// </summary>
        public void TouchDown(TradeTap tradeTap)
        {
            if (IsSelected)
            {
                var draggableObject = GetDraggableObject(tradeTap);
                _selectedDraggableObject = draggableObject;

                if (_selectedDraggableObject != null)
                {
                    if (tradeTap == TradeTap.TappedOnStopLossProtection)
                    {
                        TakeProfit.SetIsSelected(false);
                    }
                    else if (tradeTap == TradeTap.TappedOnTakeProfitProtection)
                    {
                        StopLoss.SetIsSelected(false);
                    }
                    _selectedDraggableObject.TouchDown();
                }
            }
        }

        /// <summary>
        /// Price moves reach the target only while selected; with no target the call does nothing.
        /// </summary>
        public void Scroll(double price)
        {
            if (IsSelected)
            {
                _selectedDraggableObject?.Scroll(price);
            }
        }
        /// <summary>
        /// Cancels and forgets the target whatever the selection state, unlike Scroll and TouchUp.
        /// </summary>
        public void CancelScroll()
        {
            _selectedDraggableObject?.CancelScroll();
            _selectedDraggableObject = null;
        }

        /// <summary>
        /// Dragging the trade body works only when the entry price is a pending-order entry price,
        /// and then moves the order together with both protections; for any other entry price the
        /// body tap gives null.
        /// </summary>
        private IDraggableObject GetDraggableObject(TradeTap tradeTap)
        {
            switch (tradeTap)
            {
                case TradeTap.TappedOnTrade:
                    if (EntryPrice is Mobile.ViewModels.Chart.Trades.PendingOrders.IPendingOrderEntryPriceViewModel dragEntryPrice)
                    {
                        return new OrderAndProtectionsDraggableObject(dragEntryPrice, StopLoss, TakeProfit);
                    }
                    return null;
                case TradeTap.TappedOnStopLossProtection:
                    return StopLoss;
                case TradeTap.TappedOnTakeProfitProtection:
                    return TakeProfit;
                default: return null;
            }
        }

        /// <summary>
        /// A null selection and a different id both end as not selected: selected id 42 against
        /// Trade.Id 42 gives true, against 7 gives false.
        /// </summary>
        private void UpdateIsSelected()
        {
            var selectedTradeId = _panelContext.ChartContext.ThreadSafeChartContext.SelectedTradeContext.MainThreadValue;
            if (selectedTradeId != null)
            {
                if (selectedTradeId.Id == Trade.Id)
                {
                    IsSelected = true;
                    return;
                }
            }
            IsSelected = false;
        }
    }
}
