/*
 * Represents one refresh of a symbol's market depth as a promise. The constructor does all the
 * work: it subscribes to the symbol's depth, takes the ask and bid models and starts a timeout
 * timer. The promise succeeds once both sides have raised MarketDepthUpdated. It fails on timeout
 * or on any readiness change of the repository or the subscription manager. Cleanup releases the
 * handlers, the timer and the depth subscription.
 */
using System;
using Common.Domain.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Common.Domain.Symbols.MarketDepth.Cached
{
    [Export(InstanceKind.PerDependency, typeof(IRefreshSymbolMarketDepthPromise))]
    public class RefreshSymbolMarketDepthPromise : Promise<PromiseResult>, IRefreshSymbolMarketDepthPromise
    {
        private readonly IMarketDepthRepository _marketDepthRepository;
        private readonly IMarketDepthSubscriptionManager _marketDepthSubscriptionManager;
        private readonly Symbols.Quotes.ISubscription _subscription;
        private readonly IMarketDepthModel _askMarketDepthModel;
        private readonly IMarketDepthModel _bidMarketDepthModel;
        private bool _bidMarketDepthUpdated;
        private bool _askMarketDepthUpdated;
        private readonly IPowerConsumingMainThreadTimer _timeoutTimer;

        [Obsolete("Use async await instead")]
        public RefreshSymbolMarketDepthPromise(ISymbol symbolModel, IMarketDepthRepository marketDepthRepository,
            IMarketDepthSubscriptionManager marketDepthSubscriptionManager,
            IPowerConsumingMainThreadTimerFactory powerConsumingMainThreadTimerFactory,
            IRefreshMarketDepthTimeoutProvider refreshMarketDepthTimeoutProvider)
        {
            _marketDepthRepository = marketDepthRepository;
            _marketDepthSubscriptionManager = marketDepthSubscriptionManager;

            // If either dependency is not ready, the promise fails at once and none of the fields
            // below are set, which is why Cleanup checks them for null.
            if (!_marketDepthSubscriptionManager.IsReady || !_marketDepthRepository.IsReady)
            {
                RaiseFailed();
                return;
            }

            _subscription = _marketDepthSubscriptionManager.Subscribe(symbolModel.Id, false);
            _askMarketDepthModel = _marketDepthRepository.GetMarketDepthForSymbol(symbolModel, MarketDepthQuoteType.Ask);
            _bidMarketDepthModel = _marketDepthRepository.GetMarketDepthForSymbol(symbolModel, MarketDepthQuoteType.Bid);

            _timeoutTimer = powerConsumingMainThreadTimerFactory.Create();
            _timeoutTimer.Interval = refreshMarketDepthTimeoutProvider.Timeout;
            _timeoutTimer.Start();
            // The timeout counts from here. If both sides have not updated within the provider's
            // interval, the tick fails the promise.
            _timeoutTimer.Tick += OnTimeoutTimerTick;

            _marketDepthRepository.IsReadyChanged += OnMarketDepthRepositoryIsReadyChanged;
            _marketDepthSubscriptionManager.IsReadyChanged += OnMarketDepthSubscriptionManagerIsReadyChanged;
            _askMarketDepthModel.MarketDepthUpdated += OnAskMarketDepthUpdated;
            _bidMarketDepthModel.MarketDepthUpdated += OnBidMarketDepthUpdated;
        }

        private void OnTimeoutTimerTick()
        {
            RaiseFailed();
        }

        private void OnBidMarketDepthUpdated()
        {
            // Each flag only turns on. A side that updates several times still counts once, and
            // success needs one update from each side, in any order.
            _bidMarketDepthUpdated = true;
            CheckIfCompleted();
        }

        private void OnAskMarketDepthUpdated()
        {
            _askMarketDepthUpdated = true;
            CheckIfCompleted();
        }

        private void CheckIfCompleted()
        {
            if (_askMarketDepthUpdated && _bidMarketDepthUpdated)
            {
                RaiseCompleted(PromiseResult.Success);
            }
        }

        private void OnMarketDepthSubscriptionManagerIsReadyChanged()
        {
            // Fails on a readiness change in either direction, not just on a loss of readiness.
            RaiseFailed();
        }

        private void OnMarketDepthRepositoryIsReadyChanged()
        {
            RaiseFailed();
        }

        private void RaiseFailed()
        {
            RaiseCompleted(PromiseResult.Failure);
        }

        /// <summary>
        /// Detaching from the repository and manager events is unconditional, which does no harm
        /// when the early-failure path never attached them. The remaining fields may be null on
        /// that path.
        /// </summary>
        protected override void Cleanup()
        {
            _marketDepthRepository.IsReadyChanged -= OnMarketDepthRepositoryIsReadyChanged;
            _marketDepthSubscriptionManager.IsReadyChanged -= OnMarketDepthSubscriptionManagerIsReadyChanged;

            if (_askMarketDepthModel != null)
            {
                _askMarketDepthModel.MarketDepthUpdated -= OnAskMarketDepthUpdated;
            }

            if (_bidMarketDepthModel != null)
            {
                _bidMarketDepthModel.MarketDepthUpdated -= OnBidMarketDepthUpdated;
            }
            
            if (_timeoutTimer != null)
            {
                _timeoutTimer.Tick -= OnTimeoutTimerTick;
                _timeoutTimer.Dispose();
            }

            // Releasing the depth subscription ends the subscription taken in the constructor.
            _subscription?.Unsubscribe();
            base.Cleanup();
        }
    }
}
