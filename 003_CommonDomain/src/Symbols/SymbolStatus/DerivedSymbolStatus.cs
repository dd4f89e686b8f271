namespace Common.Domain.Symbols.SymbolStatus
{
    /// <summary>
    /// Status derived from a symbol state and its inputs. New orders need a trading state; a
    /// close-only state still lets positions be closed and protected and pending orders be
    /// cancelled; a state with pending execution only lets pending orders be cancelled. Market
    /// orders need an open market and the quote of their side (ask to buy, bid to sell).
    /// </summary>
    public class DerivedSymbolStatus : SymbolStatusBase
    {
        private readonly bool _isTradingState;
        private readonly bool _isShortTradingDisabledState;
        private readonly bool _isCloseOnlyState;
        private readonly bool _isMarketOpenState;
        private readonly bool _isAskReceived;
        private readonly bool _isBidReceived;

        public DerivedSymbolStatus(SymbolState symbolState, ISymbolStatusParams symbolStatusParams)
        {
            SymbolState = symbolState;
            SymbolStatusIcon = symbolState.ToSymbolStatusIcon();
            IsMarketOpen = symbolStatusParams.IsMarketOpen;
            IsFullAccessTradingMode = symbolStatusParams.SymbolTradingMode == TradingMode.FullAccess;
            IsShortTradingEnabled = symbolStatusParams.IsSymbolShortSellingEnabled;
            IsGuaranteedStopLossAllowed = symbolStatusParams.IsSymbolGuaranteedStopLossAllowed;
            _isAskReceived = symbolStatusParams.IsAskReceived;
            _isBidReceived = symbolStatusParams.IsBidReceived;

            _isShortTradingDisabledState = symbolState == SymbolState.ShortTradingDisabledAndMarketOpen
                                           || symbolState == SymbolState.ShortTradingDisabledAndMarketClose;
            _isTradingState = _isShortTradingDisabledState
                              || symbolState == SymbolState.TradingEnabledAndMarketOpen
                              || symbolState == SymbolState.TradingEnabledAndMarketClose;
            _isCloseOnlyState = symbolState == SymbolState.CloseOnlyAndMarketOpen
                                || symbolState == SymbolState.CloseOnlyAndMarketClose
                                || symbolState == SymbolState.CloseOnlyForAccountAndMarketOpen
                                || symbolState == SymbolState.CloseOnlyForAccountAndMarketClose;
            _isMarketOpenState = symbolState == SymbolState.TradingEnabledAndMarketOpen
                                 || symbolState == SymbolState.ShortTradingDisabledAndMarketOpen
                                 || symbolState == SymbolState.CloseOnlyAndMarketOpen
                                 || symbolState == SymbolState.CloseOnlyForAccountAndMarketOpen;
            var isPendingExecutionState = symbolState == SymbolState.TradingDisabledWithPendingsExecution
                                          || symbolState == SymbolState.CloseOnlyForAccountAndDisabledWithPendingsExecution;

            IsPendingOrderCancelAllowed = _isTradingState || _isCloseOnlyState || isPendingExecutionState;
            IsPendingOrderModificationAllowed = _isTradingState;
            IsMarketOrderCloseAllowed = (_isTradingState || _isCloseOnlyState) && _isMarketOpenState;
            IsAnyOrderModifyProtectionAllowed = _isTradingState || _isCloseOnlyState;
        }

        public override bool IsMarketOrderModificationAllowed(TradeSide tradeSide)
        {
            return _isTradingState || _isCloseOnlyState;
        }

        /// <summary>
        /// Reversing a position opens one on the other side, so that side must be open to market
        /// orders.
        /// </summary>
        public override bool IsMarketOrderReverseAllowed(TradeSide tradeSide)
        {
            return IsMarketOrderCreationAllowed(tradeSide == TradeSide.Buy ? TradeSide.Sell : TradeSide.Buy);
        }

        public override bool IsMarketOrderCreationAllowed(TradeSide tradeSide)
        {
            return IsPendingOrderCreationAllowed(tradeSide)
                   && _isMarketOpenState
                   && (tradeSide == TradeSide.Buy ? _isAskReceived : _isBidReceived);
        }

        public override bool IsPendingOrderCreationAllowed(TradeSide tradeSide)
        {
            return _isTradingState && (tradeSide == TradeSide.Buy || !_isShortTradingDisabledState);
        }
    }
}
