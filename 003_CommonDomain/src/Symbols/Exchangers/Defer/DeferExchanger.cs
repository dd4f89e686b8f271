/*
 * Wraps an exchanger that arrives asynchronously from a manager and tracks whether one is
 * available. A request is sent from the constructor and whenever the manager becomes ready. The
 * answer is kept only if it still matches the latest request number, and any stale exchanger is
 * disposed. Losing readiness drops the held exchanger and resets the faulted state. A successful
 * answer attaches this object as a listener to the exchanger's rate and CanExchange events, so
 * each of those changes is passed on through ChangedEvent. The one-shot GetRelatedSymbols promise
 * completes on the first answer, successful or not.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Application.Events;
using Common.Domain.Promises;

namespace Common.Domain.Symbols.Exchangers.Defer
{
    /// <summary>
    /// Asks the manager for an exchanger as soon as the manager is ready, and again after each
    /// reconnection; the exchanger held before is dropped when the manager stops being ready.
    /// A failed request makes it faulted until the next reconnection. Listeners are told of every
    /// change of state and rate.
    /// </summary>
    public sealed class DeferExchanger : IDeferExchanger, IExchangeRateChangedListener, ICanExchangeChangedListener
    {
        private readonly Event<IDeferExchangerChangedListener> _changedEvent = new Event<IDeferExchangerChangedListener>();
        private readonly Promise<GetRelatedSymbolsPromiseResult> _getRelatedSymbolsPromise = new Promise<GetRelatedSymbolsPromiseResult>();
        private readonly IAsset _fromAsset;
        private readonly IAsset _toAsset;
        private readonly ITradingAccountInfo _trader;
        private readonly IExchangerAsyncManager _exchangerAsyncManager;
        /// <summary>
        /// Null until a request succeeds, and again once the manager stops being ready or this
        /// object is disposed.
        /// </summary>
        private IAssetExchanger _exchanger;
        /// <summary>
        /// Only the answer to the latest request is taken; a later request or disposal makes
        /// earlier answers stale.
        /// </summary>
        private int _requestNumber;
        /// <summary>
        /// Stops a second request while one is pending, including when readiness is reported twice.
        /// </summary>
        private bool _isRequesting;
        private bool _isDisposed;

        public DeferExchanger(IAsset fromAsset, IAsset toAsset, ITradingAccountInfo trader, IExchangerAsyncManager exchangerAsyncManager)
        {
            _fromAsset = fromAsset;
            _toAsset = toAsset;
            _trader = trader;
            _exchangerAsyncManager = exchangerAsyncManager;

            _exchangerAsyncManager.IsReadyChanged += OnExchangerAsyncManagerIsReadyChanged;
            RequestExchangerIfReady();
        }

        /// <summary>
        /// Holding an exchanger is not enough; it must also report that it can exchange.
        /// </summary>
        public bool CanExchange => _exchanger != null && _exchanger.CanExchange;

        public IEvent<IDeferExchangerChangedListener> ChangedEvent => _changedEvent;

        /// <summary>
        /// The rate is the value of one unit of the source asset. For example, an exchanger that
        /// turns 1 into 1.25 gives a rate of 1.25, and the rate is null while CanExchange is false.
        /// </summary>
        public decimal? ExchangeRate => CanExchange ? _exchanger.Exchange(1m) : (decimal?)null;

        public bool IsFaulted { get; private set; }

        /// <summary>
        /// Precondition: CanExchange is true.
        /// </summary>
        public decimal Exchange(decimal value)
        {
            if (!CanExchange)
                throw new InvalidOperationException("Could not use exchanger before it is ready. Use CanExchange property to avoid this error");

            return _exchanger.Exchange(value);
        }

        /// <summary>
        /// Completes with the first answer of the manager: successful once an exchanger is held,
        /// failed when it could not be built.
        /// </summary>
        public IPromise<GetRelatedSymbolsPromiseResult> GetRelatedSymbols()
        {
            return _getRelatedSymbolsPromise;
        }

        public string GetTroubleshootingState()
        {
            return $"From: {_fromAsset?.Name}, To: {_toAsset?.Name}, ManagerIsReady: {_exchangerAsyncManager.IsReady}, " +
                   $"IsRequesting: {_isRequesting}, HasExchanger: {_exchanger != null}, CanExchange: {CanExchange}, " +
                   $"IsFaulted: {IsFaulted}, IsDisposed: {_isDisposed}";
        }

        public void OnExchangeRateChanged(IAssetExchanger exchanger)
        {
            RaiseChanged();
        }

        public void OnCanExchangeChanged()
        {
            RaiseChanged();
        }

        private void OnExchangerAsyncManagerIsReadyChanged()
        {
            if (_exchangerAsyncManager.IsReady)
            {
                // The guard in RequestExchangerIfReady skips this when a request is pending or an
                // exchanger is held. After a failure neither is true, so the next readiness starts
                // a new request.
                RequestExchangerIfReady();
                return;
            }

            // Raising the number makes any pending answer stale, so an exchanger created for the
            // old connection is disposed on arrival instead of kept.
            _requestNumber++;
            _isRequesting = false;
            IsFaulted = false;
            ReleaseExchanger();
            RaiseChanged();
        }

        private void RequestExchangerIfReady()
        {
            // All four checks are needed. Without them a request could start after disposal, while
            // the manager is not ready, twice at once, or while an exchanger is already held.
            if (_isDisposed || !_exchangerAsyncManager.IsReady || _isRequesting || _exchanger != null)
                return;

            _isRequesting = true;
            // Each request captures its own number, so the callback can tell whether it still
            // matches the latest request.
            var requestNumber = ++_requestNumber;
            _exchangerAsyncManager.CreateExchangerAsync(_fromAsset, _toAsset, _trader)
                .OnCompleted(result => OnExchangerCreated(requestNumber, result));
        }

        private void OnExchangerCreated(int requestNumber, CreateExchangerResult result)
        {
            if (_isDisposed || requestNumber != _requestNumber)
            {
                (result.Exchanger as IDisposable)?.Dispose();
                return;
            }

            _isRequesting = false;
            // A successful result with a null exchanger also counts as a failure.
            if (result.Succeed && result.Exchanger != null)
            {
                IsFaulted = false;
                _exchanger = result.Exchanger;
                // This object listens to the held exchanger, and ReleaseExchanger removes both
                // listeners again.
                _exchanger.ExchangeRateChangedEvent.AddListener(this, true);
                _exchanger.CanExchangeChangedEvent.AddListener(this, true);
            }
            else
            {
                IsFaulted = true;
            }

            // The promise completes only once, so an answer after a reconnection does not change
            // its result.
            if (!_getRelatedSymbolsPromise.IsCompleted)
                _getRelatedSymbolsPromise.RaiseCompleted(new GetRelatedSymbolsPromiseResult(!IsFaulted));

            RaiseChanged();
        }

        private void ReleaseExchanger()
        {
            if (_exchanger == null)
                return;

            _exchanger.ExchangeRateChangedEvent.RemoveListener(this);
            _exchanger.CanExchangeChangedEvent.RemoveListener(this);
            (_exchanger as IDisposable)?.Dispose();
            _exchanger = null;
        }

        private void RaiseChanged()
        {
            // Each listener receives this object and can read CanExchange, ExchangeRate and
            // IsFaulted from it.
            _changedEvent.ForEachListener(listener => listener.OnDeferExchangerChanged(this));
        }

        public void Dispose()
        {
            // The flag and the higher request number make any answer still pending be disposed on
            // arrival. Dispose itself raises no change.
            _isDisposed = true;
            _requestNumber++;
            _exchangerAsyncManager.IsReadyChanged -= OnExchangerAsyncManagerIsReadyChanged;
            ReleaseExchanger();
        }
    }
}
