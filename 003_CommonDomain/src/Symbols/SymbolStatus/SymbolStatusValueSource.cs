/*
 * Keeps one symbol's status current by deriving it again only when the inputs it was derived from
 * have changed. The constructor creates a market-open value source and subscribes to it, to the
 * symbol's update, quote and readiness events, and to the trader's access-rights-or-risk event.
 * CalculateValue stores a snapshot of the inputs in _params before asking the factory for a
 * status. Each listener callback reads a fresh snapshot and invalidates only when it differs from
 * the stored one. Dispose undoes every subscription and disposes the market-open source.
 */
using Common.Domain.Account;
using Common.Domain.Listeners;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.SymbolStatus.Factories;
using Common.Domain.ValueSources;

namespace Common.Domain.Symbols.SymbolStatus
{
    /// <summary>
    /// Status of one symbol, derived again when one of its inputs changes: the symbol's settings
    /// and readiness, the arrival of its first bid or ask, its market session, or the trader's
    /// access rights and risk. A quote that changes no input leaves the value alone. Unknown
    /// while the symbol is not ready.
    /// </summary>
    public sealed class SymbolStatusValueSource : ValueSourcePerDependency<ISymbolStatus>, IUpdatedEventListener,
        IQuotesChangedListener, ITradingAccountInfoAccessRightsAndRiskListener, IInvalidatedEventListener
    {
        private readonly ISymbol _symbol;
        private readonly ITradingAccountInfo _tradingAccountInfo;
        private readonly ISymbolStatusFactory _symbolStatusFactory;
        private readonly IValueSourcePerDependency<bool> _isMarketOpenValueSource;
        /// <summary>
        /// The inputs behind the current value. It is null before the first derivation and while
        /// the symbol is not ready, so the next callback invalidates without comparing.
        /// </summary>
        private SymbolStatusParams _params;

        public SymbolStatusValueSource(ISymbol symbol, ITradingAccountInfo tradingAccountInfo,
            IObsoleteTradingSessionsCalculator tradingSessionsCalculator, ISymbolStatusFactory symbolStatusFactory)
        {
            _symbol = symbol;
            _tradingAccountInfo = tradingAccountInfo;
            _symbolStatusFactory = symbolStatusFactory;
            // Owned by this source and disposed with it.
            _isMarketOpenValueSource = tradingSessionsCalculator.CreateValueSource(symbol);

            _symbol.UpdatedEvent.AddListener(this, true);
            _symbol.QuotesChangedEvent.AddListener(this, true);
            // Readiness changes invalidate at once rather than through the comparison, because
            // they switch the value between UnknownSymbolStatus and a factory-made status.
            _symbol.IsReadyChanged += Invalidate;
            _tradingAccountInfo.AccessRightsOrRiskChanged.AddListener(this, true);
            _isMarketOpenValueSource.InvalidatedEvent.AddListener(this, true);
        }

        protected override ISymbolStatus CalculateValue()
        {
            if (!_symbol.IsReady)
            {
                // Clearing the snapshot means any later input event invalidates, so the status is
                // derived again as soon as the symbol can become ready.
                _params = null;
                return new UnknownSymbolStatus();
            }

            // Kept so that later callbacks have something to compare fresh inputs against.
            _params = ReadParams();
            return _symbolStatusFactory.Create(_params);
        }

        private SymbolStatusParams ReadParams()
        {
            return new SymbolStatusParams
            {
                IsMarketOpen = _isMarketOpenValueSource.Value,
                TraderAccessRights = _tradingAccountInfo.AccessRights,
                IsLimitedRiskAccount = _tradingAccountInfo.IsLimitedRisk,
                IgnoreTraderAccessRights = false,
                IsAskReceived = _symbol.IsAskReceived,
                IsBidReceived = _symbol.IsBidReceived,
                IsSymbolShortSellingEnabled = _symbol.IsShortSellingEnabled,
                IsSymbolGuaranteedStopLossAllowed = _symbol.IsGuaranteedStopLossAllowed,
                SymbolTradingMode = _symbol.TradingMode,
                SymbolSubscribeForQuotes = _symbol.SubscribeForQuotes,
                IsSymbolEnabled = _symbol.IsEnabled
            };
        }

        /// <summary>
        /// Before the first status was derived there is nothing to compare, so the value is
        /// dropped.
        /// </summary>
        private void InvalidateIfParamsChanged()
        {
            // A bid tick after both quotes have arrived reads the same snapshot, so nothing
            // happens. The first ask flips IsAskReceived and invalidates.
            if (_params == null || !_symbol.IsReady || !ReadParams().IsSameAs(_params))
            {
                Invalidate();
            }
        }

        public void OnUpdated()
        {
            InvalidateIfParamsChanged();
        }

        public void OnQuotesChanged(ISymbol symbol, IQuoteChangedFlags quoteChangedFlags)
        {
            InvalidateIfParamsChanged();
        }

        public void AccessRightsChanged()
        {
            InvalidateIfParamsChanged();
        }

        public void IsLimitedRiskChanged()
        {
            InvalidateIfParamsChanged();
        }

        /// <summary>
        /// Raised by the owned market-open source. Its new value is read through ReadParams and
        /// compared like any other input.
        /// </summary>
        public void OnInvalidated()
        {
            InvalidateIfParamsChanged();
        }

        public override void Dispose()
        {
            // Removes each subscription made in the constructor, including the IsReadyChanged
            // delegate. The market-open source is disposed after its listener is removed, because
            // this source owns it.
            _symbol.UpdatedEvent.RemoveListener(this);
            _symbol.QuotesChangedEvent.RemoveListener(this);
            _symbol.IsReadyChanged -= Invalidate;
            _tradingAccountInfo.AccessRightsOrRiskChanged.RemoveListener(this);
            _isMarketOpenValueSource.InvalidatedEvent.RemoveListener(this);
            _isMarketOpenValueSource.Dispose();
            base.Dispose();
        }
    }
}
