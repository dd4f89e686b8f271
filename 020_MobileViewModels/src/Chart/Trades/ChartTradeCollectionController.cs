/*
 * Connects touch gestures on a chart grid area to the trade view models, and keeps the chart mode
 * and the selected trade in the panel context in step with them. The constructor subscribes to
 * mode invalidation and to seven gesture events. Dispose unsubscribes them and cancels the private
 * token, so dispatcher work still queued is dropped. Handlers read readiness, mode and the
 * selected trade directly, then hand view-model calls to the main thread through the dispatcher.
 * The usual sequence is: a single tap selects a trade and enters DragTrades, touch-down on that
 * trade starts a drag, scroll moves it by price, and touch-up returns to DragOrZoom.
 */
namespace Mobile.ViewModels.Chart.Trades
{
    using System;
    using System.Linq;
    using Common.Domain;
    using Core.Framework.Extension.Cancellation;
    using Core.Framework.Extension.Exceptions;
    using Core.Framework.Extension.Extensions;
    using Core.Framework.Extension.Threading;
    using Mobile.Domain.Geometry;
    using Common.Domain.Trading.Orders;
    using Context;
    using MvcAbstractions;

    public class ChartTradeCollectionController : IChartTradeCollectionController
    {
        private readonly IViewWithSize _gridArea;
        private readonly ILongTapGestureRecognizer _longTapGestureRecognizer;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IPanelContext _panelContext;
        /// <summary>
        /// Created once in the constructor. Its public token is passed to every dispatched call,
        /// and it is cancelled only in Dispose.
        /// </summary>
        private readonly IPrivateCancellationToken _privateCancellationToken;

        private readonly ISinglePointerScrollGestureRecognizer _singlePointerScrollGestureRecognizer;
        private readonly ISingleTapGestureRecognizer _singleTapGestureRecognizer;
        private readonly ITouchGestureRecognizer _touchGestureRecognizer;
        private readonly ITradeTapService _tradeTapService;
        private readonly IUIThreadTradeCollectionViewModel _uiThreadTradeCollectionViewModel;

        public ChartTradeCollectionController(IPanelContext panelContext,
            IUIThreadTradeCollectionViewModel uiThreadTradeCollectionViewModel,
            ITouchGestureRecognizer touchGestureRecognizer, ISingleTapGestureRecognizer singleTapGestureRecognizer,
            ILongTapGestureRecognizer longTapGestureRecognizer,
            ISinglePointerScrollGestureRecognizer singlePointerScrollGestureRecognizer,
            IMainThreadDispatcher mainThreadDispatcher,
            ITradeTapService tradeTapService, IViewWithSize gridArea,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _uiThreadTradeCollectionViewModel = uiThreadTradeCollectionViewModel;
            _panelContext = panelContext;
            _touchGestureRecognizer = touchGestureRecognizer;
            _singleTapGestureRecognizer = singleTapGestureRecognizer;
            _longTapGestureRecognizer = longTapGestureRecognizer;
            _singlePointerScrollGestureRecognizer = singlePointerScrollGestureRecognizer;
            _mainThreadDispatcher = mainThreadDispatcher;
            _tradeTapService = tradeTapService;
            _gridArea = gridArea;

            // These eight subscriptions must match the eight removals in Dispose, or handlers keep
            // the controller alive and keep firing after disposal.
            _panelContext.ChartContext.Mode.Invalidated += OnChartContextModeChanged;
            _touchGestureRecognizer.TouchDown += OnTouchDown;
            _touchGestureRecognizer.TouchUp += OnTouchUpOrCancelled;
            _touchGestureRecognizer.TouchCancelled += OnTouchUpOrCancelled;
            _singleTapGestureRecognizer.SingleTap += OnSingleTap;
            _longTapGestureRecognizer.LongTap += OnLongTap;
            _singlePointerScrollGestureRecognizer.Scroll += OnScroll;
            _singlePointerScrollGestureRecognizer.ExtraPointerDetected += OnExtraPointerDetected;

            _privateCancellationToken = privateCancellationTokenFactory.Create();
        }

        private void OnLongTap(PixelCoordinates pixelCoordinates)
        {
            // This checks for null explicitly, where the other handlers call NotNull(), so a long
            // tap before the main-thread model exists is silently ignored.
            if (!_uiThreadTradeCollectionViewModel.IsReady || _uiThreadTradeCollectionViewModel.MainThreadViewModel == null)
            {
                return;
            }

            if (!IsAllowedMode())
            {
                return;
            }

            var chartTradeViewModels = _uiThreadTradeCollectionViewModel.MainThreadViewModel.Items;
            // Only a hit on the trade body counts here, not on a protection. If hits overlap, the
            // first item in collection order wins.
            var tappedTrade = chartTradeViewModels.FirstOrDefault(trade =>
                _tradeTapService.GetTradeTap(pixelCoordinates, trade) == TradeTap.TappedOnTrade);

            var selectedChartTradeViewModel = GetSelectedChartTradeViewModel();

            // A long tap acts only on the trade that is already selected. A long tap on an
            // unselected trade does nothing beyond the reset below.
            if (tappedTrade != null && tappedTrade.Equals(selectedChartTradeViewModel))
            {
                _mainThreadDispatcher.ExecuteAsync(tappedTrade.HandleLongTap, DispatcherPriority.High,
                    _privateCancellationToken.PublicToken);
            }

            // This runs on every path past the guards, so any long tap clears the selection, even
            // after HandleLongTap was queued.
            _panelContext.ChartContext.ThreadSafeChartContext.SelectedTradeContext.SetValue(null);
        }

        private void OnChartContextModeChanged()
        {
            if (!_uiThreadTradeCollectionViewModel.IsReady)
            {
                return;
            }

            // Entering any mode other than DragOrZoom or DragTrades drops the selection, so a
            // selection only exists in the trade-interaction modes.
            if (!IsAllowedMode())
            {
                _panelContext.ChartContext.ThreadSafeChartContext.SelectedTradeContext.SetValue(null);
            }
        }

        private void OnSingleTap(PixelCoordinates pixelCoordinates)
        {
            if (!_uiThreadTradeCollectionViewModel.IsReady)
            {
                return;
            }

            if (!IsAllowedMode())
            {
                return;
            }

            // if selected trade is null -> set (if trade is tapped) / keep null
            // if selected trade is not null -> switch between set null / trade on single tap

            var chartTradeViewModels = _uiThreadTradeCollectionViewModel.MainThreadViewModel.NotNull().Items;
            // Unlike the long tap, any recognised hit counts here, including the stop-loss or
            // take-profit protection areas.
            var tappedTrade = chartTradeViewModels.FirstOrDefault(trade =>
                _tradeTapService.GetTradeTap(pixelCoordinates, trade) != TradeTap.Undefined);

            if (tappedTrade != null)
            {
                // Switching to DragTrades lets a later scroll move the trade without first needing
                // a touch-down on it.
                _panelContext.ChartContext.Mode.SetValue(ChartMode.DragTrades);
            }

            // A tap on empty space clears the selection. A tap on a trade replaces any earlier
            // selection with that trade.
            _panelContext.ChartContext.ThreadSafeChartContext.SelectedTradeContext
                .SetValue(tappedTrade != null ? tappedTrade.TradeDomainObjectWithId : null);
        }

        private bool IsAllowedMode()
        {
            // These are the only two modes in which taps and touch-downs are handled. Every other
            // mode returns early.
            return _panelContext.ChartContext.Mode.Value == ChartMode.DragOrZoom ||
                   _panelContext.ChartContext.Mode.Value == ChartMode.DragTrades;
        }

        private void OnTouchDown(PixelCoordinates pixelCoordinates)
        {
            if (!_uiThreadTradeCollectionViewModel.IsReady)
            {
                return;
            }

            if (!IsAllowedMode())
            {
                return;
            }

            // Only the selected trade is hit-tested, so an unselected trade has to be
            // single-tapped before it can be dragged.
            var chartTradeViewModel = GetSelectedChartTradeViewModel();
            if (chartTradeViewModel == null)
            {
                return;
            }

            var tradeTap = _tradeTapService.GetTradeTap(pixelCoordinates, chartTradeViewModel);

            var tappedOnProtection = tradeTap == TradeTap.TappedOnStopLossProtection ||
                                     tradeTap == TradeTap.TappedOnTakeProfitProtection;
            // Dragging by the body is allowed only when the domain object is an IOrder. A
            // touch-down on the body of any other trade falls through to the else branch.
            var canDragTrade = tradeTap == TradeTap.TappedOnTrade && chartTradeViewModel.TradeDomainObjectWithId is IOrder;
            if (tappedOnProtection || canDragTrade)
            {
                _panelContext.ChartContext.Mode.SetValue(ChartMode.DragTrades);
                // The lambda captures tradeTap, so the main thread receives the hit kind computed
                // at touch time even if the pointer has moved since.
                _mainThreadDispatcher.ExecuteAsync(() => chartTradeViewModel.TouchDown(tradeTap),
                    DispatcherPriority.High, _privateCancellationToken.PublicToken);
            }
            else
            {
                SetDragOrZoomChartModeAfterDragPositionProtections();
            }
        }

        private void SetDragOrZoomChartModeAfterDragPositionProtections()
        {
            // Only DragTrades is reset. Any other mode the user chose is left untouched.
            if (_panelContext.ChartContext.Mode.Value == ChartMode.DragTrades)
            {
                _panelContext.ChartContext.Mode.SetValue(ChartMode.DragOrZoom);
            }
        }

        private void OnScroll(PixelCoordinates pixelCoordinates, PixelDelta pixelDelta)
        {
            if (!_uiThreadTradeCollectionViewModel.IsReady)
            {
                return;
            }

            // Scrolls move a trade only in DragTrades, which touch-down or single tap set. In
            // DragOrZoom they are left to the chart.
            if (_panelContext.ChartContext.Mode.Value != ChartMode.DragTrades)
            {
                return;
            }

            var chartTradeVm = GetSelectedChartTradeViewModel();
            if (chartTradeVm == null)
            {
                return;
            }

            // The pixel is clamped so an off-grid pointer still maps to a valid price. For
            // example, with a height of 600, Y −15 becomes 0, Y 900 becomes 600, and Y 300 stays
            // 300.
            var y = GetYPixelInScopeOfGridArea(pixelCoordinates);

            var price = _panelContext.YTransformation.GetPriceByPixel(y);

            // Low priority, with the price captured in the lambda, so each queued scroll carries
            // its own price.
            _mainThreadDispatcher.ExecuteAsync(() => chartTradeVm.Scroll(price),
                DispatcherPriority.Low, _privateCancellationToken.PublicToken);
        }

        private void OnExtraPointerDetected()
        {
            // This has no IsReady guard of its own. GetSelectedChartTradeViewModel returns null
            // when the collection is not ready, which ends the call here.
            var chartTradeVm = GetSelectedChartTradeViewModel();
            if (chartTradeVm == null)
            {
                return;
            }

            // A second pointer cancels the drag in progress on the selected trade.
            _mainThreadDispatcher.ExecuteAsync(chartTradeVm.CancelScroll, DispatcherPriority.Low,
                _privateCancellationToken.PublicToken);
        }

        private IChartTradeViewModel GetSelectedChartTradeViewModel()
        {
            // An empty selection or an unready collection yields null, which every caller treats
            // as "nothing to do".
            var selectedTrade = _panelContext.ChartContext.ThreadSafeChartContext.SelectedTradeContext.UiThreadValue;
            if (selectedTrade == null ||
                !_uiThreadTradeCollectionViewModel.IsReady)
            {
                return null;
            }

            // A match needs both the Id and the exact runtime type, so objects of different types
            // that share an Id don't collide. SingleOrDefault throws if two items match.
            return _uiThreadTradeCollectionViewModel.MainThreadViewModel.NotNull().Items.SingleOrDefault(vm =>
                vm.TradeDomainObjectWithId.Id == selectedTrade.Id &&
                vm.TradeDomainObjectWithId.GetType() == selectedTrade.GetType());
        }

        private void OnTouchUpOrCancelled(PixelCoordinates pixelCoordinates)
        {
            if (!_uiThreadTradeCollectionViewModel.IsReady)
            {
                return;
            }

            // Ending a touch always leaves DragTrades, so a scroll after the finger lifts no
            // longer moves a trade.
            SetDragOrZoomChartModeAfterDragPositionProtections();
            // TouchUp goes to every item, not only the selected one, so the end of a touch does
            // not depend on the selection still being set.
            ForEachTrade(chartTradeViewModel =>
                _mainThreadDispatcher.ExecuteAsync(chartTradeViewModel.TouchUp, DispatcherPriority.High,
                    _privateCancellationToken.PublicToken));
        }

        // if pointer is out of grid area, use boundary pixel
        private double GetYPixelInScopeOfGridArea(PixelCoordinates pixelCoordinates)
        {
            // Y is clamped to the range 0 through the grid height. Below 0 gives 0, above the
            // height gives the height, and anything in between is unchanged.
            return Math.Min(Math.Max(pixelCoordinates.Y, 0), _gridArea.Height);
        }

        private void ForEachTrade(Action<IChartTradeViewModel> action)
        {
            _uiThreadTradeCollectionViewModel.MainThreadViewModel.NotNull().Items.ForEach(action);
        }

         /// <inheritdoc />
       public void Dispose()
       {
           _panelContext.ChartContext.Mode.Invalidated -= OnChartContextModeChanged;
           _touchGestureRecognizer.TouchDown -= OnTouchDown;
           _touchGestureRecognizer.TouchUp -= OnTouchUpOrCancelled;
           _touchGestureRecognizer.TouchCancelled -= OnTouchUpOrCancelled;
           _singleTapGestureRecognizer.SingleTap -= OnSingleTap;
           _longTapGestureRecognizer.LongTap -= OnLongTap;
           _singlePointerScrollGestureRecognizer.Scroll -= OnScroll;
           _singlePointerScrollGestureRecognizer.ExtraPointerDetected -= OnExtraPointerDetected;
           // Cancelling after unsubscribing means no new work is queued, and work already queued
           // with this token is abandoned.
           _privateCancellationToken.Cancel();
       }
   }
}
