/*
 * Loads aggregated trade statistics for a strategy provider and keeps per-provider update
 * callbacks. Callbacks are grouped by provider id. The first callback for a provider sends a
 * server subscription to execution events, and removing the last one unsubscribes. Each trading
 * execution event invokes the callbacks of its provider. When the copy communicator becomes ready
 * again, every subscription is sent again and every callback is invoked, so subscribers reload.
 * All of this runs on the main thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Extensions;
using Common.Domain.Statistic;
using Common.Domain.Time;
using Common.Infrastructure.Server.Statistic;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Disposables;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders.Statistic
{
    [Export(InstanceKind.Single, "Copy", typeof (IStrategyProviderStatisticRepository))]
    public class StrategyProviderStatisticRepository : IStrategyProviderStatisticRepository, IDisposable
    {
        private readonly ICopyCommunicator _copyCommunicator;
        private readonly IsReadyChangedEventListener _copyCommunicatorIsReadyChangedEventListener;
        private readonly IStrategyProviderStatisticLoader _loader;
        /// <summary>
        /// A provider id is a key only while it has at least one callback and a server subscription
        /// has been requested; emptied lists are removed together with their key.
        /// </summary>
        private readonly Dictionary<long, List<Action>> _updatesCallbacks = new Dictionary<long, List<Action>>();
        private readonly ISymbolDayStatisticCalculator _symbolDayStatisticCalculator;
        private readonly ITimeService _timeService;
        private readonly IDisposable _tradingExecutionEventSubscription;

        public StrategyProviderStatisticRepository(IStrategyProviderStatisticLoader strategyProviderStatisticLoader, ISymbolDayStatisticCalculator symbolDayStatisticCalculator,
            ITimeService timeService, ICopyCommunicator copyCommunicator)
        {
            _loader = strategyProviderStatisticLoader;
            _symbolDayStatisticCalculator = symbolDayStatisticCalculator;
            _timeService = timeService;
            _copyCommunicator = copyCommunicator;

            _tradingExecutionEventSubscription = _copyCommunicator.RegisterCallback<ProtoJMTradingExecutionEvent>(TradingExecutionEventReceived);

            // The listener resubscribes and notifies all callbacks when the communicator's
            // readiness changes.
            _copyCommunicatorIsReadyChangedEventListener = new IsReadyChangedEventListener(RefreshTradingExecutionEventSubscriptionsAndRaiseAllCallbacks);
            _copyCommunicator.IsReadyChangedEvent.AddListener(_copyCommunicatorIsReadyChangedEventListener, true);
        }

        public async 
        Task
        <IAggregatedSymbolDayStatistic>
        GetStatisticAsync(IStrategyProvider provider, DateTime fromDate, IPublicCancellationToken cancellationToken)
        {
            ThreadAssert.IsMain();

            // Blocked providers return null without any server request.
            if (provider.Status == StrategyProviderStatus.BlockedAlreadyExists)
                return null;

            // Waits for the time service so that Future holds a value before it is used as the end
            // of the period.
            await _timeService.ReadyAsync(cancellationToken);

            var to = _timeService.Future.NotNull();
            var period = new Period(fromDate, to);

            // The period runs from fromDate to the service's future time, and the trade statistic
            // is loaded for that same range.
            var statistic = (await _loader.LoadTradeStatisticAsync(provider, fromDate, to, cancellationToken)).ToArray();

            // A missing initial balance is treated as 0 in the calculation.
            var initialBalance = (await _loader.LoadInitialBalanceAsync(provider, cancellationToken)) ?? 0;

            return _symbolDayStatisticCalculator.GetCalculateStatistics(statistic.ToArray(), initialBalance, period);
        }

        public IDisposable SubscribeToStatisticsUpdates(IStrategyProvider provider, Action callback)
        {
            ThreadAssert.IsMain();

            var strategyProviderId = provider.Id;

            // The same delegate is stored only once per provider, so disposing any of its
            // subscriptions removes it for every one of them.
            if (_updatesCallbacks.TryGetValue(strategyProviderId, out var callbacks))
            {
                if (!callbacks.Contains(callback))
                    callbacks.Add(callback);
            }
            else
            {
                _updatesCallbacks[strategyProviderId] = new List<Action> {callback};
                //Подписка только если подписчика нет
                _loader.SubscribeToExecutionEventsAsync(strategyProviderId, PublicCancellationToken.None);
            }

            var disposable = new DisposableObject();
            // Disposal removes the callback. When the list becomes empty, it unsubscribes on the
            // server and drops the key, so the next subscriber subscribes again.
            disposable.WhenDisposed(() =>
            {
                ThreadAssert.IsMain();

                if (!_updatesCallbacks.TryGetValue(strategyProviderId, out var callbacks))
                    return;

                callbacks.Remove(callback);
                if (callbacks.Count == 0)
                {
                    //Отписка если подписчиков больше нет
                    _loader.UnsubscribeFromExecutionEventsAsync(strategyProviderId, PublicCancellationToken.None);
                    _updatesCallbacks.Remove(strategyProviderId);
                }
            });

            return disposable;
        }

        /// <summary>
        /// Called on readiness changes. Subscriptions are resent for every tracked provider, then
        /// every callback is invoked, so subscribers reload data they missed while disconnected.
        /// </summary>
        private void RefreshTradingExecutionEventSubscriptionsAndRaiseAllCallbacks(IReadyStatusProvider provider)
        {
            //Если отключились преждевременно то и обновлять не будем. 
            //Обновление произойдёт при следующем подключении
            if (!provider.IsReady)
                return;

            _updatesCallbacks.Keys.ForEach(strategyProviderId =>
            {
                _loader.SubscribeToExecutionEventsAsync(strategyProviderId, PublicCancellationToken.None);
            });

            _updatesCallbacks.Values
                .SelectMany(callbacks => callbacks)
                .ForEach(callback => callback.Invoke());
        }

        /// <summary>
        /// The keys are copied with ToList, so changes to the dictionary during the awaits do not
        /// break the loop.
        /// </summary>
        private async void UnsubscribeFromAllTradingExecutionEvents()
        {
            foreach (var strategyProviderId in _updatesCallbacks.Keys.ToList())
                await _loader.UnsubscribeFromExecutionEventsAsync(strategyProviderId, PublicCancellationToken.None);
        }

        /// <summary>
        /// Events with a provider id of 0 or less are ignored, and so are events for providers that
        /// have no callbacks.
        /// </summary>
        private void TradingExecutionEventReceived(ProtoJMTradingExecutionEvent tradingExecutionEvent, string cmdId)
        {
            ThreadAssert.IsMain();

            if (tradingExecutionEvent.StrategyProviderId <= 0)
                return;

            if (_updatesCallbacks.TryGetValue(tradingExecutionEvent.StrategyProviderId, out var listeners))
                listeners.ForEach(callback => callback.Invoke());
        }

        #region IDisposable

        /// <summary>
        /// The event subscription and the readiness listener are removed first; server unsubscribes
        /// are then sent for every tracked provider.
        /// </summary>
        public void Dispose()
        {
            _tradingExecutionEventSubscription.Dispose();

            _copyCommunicator.IsReadyChangedEvent.RemoveListener(_copyCommunicatorIsReadyChangedEventListener);
            UnsubscribeFromAllTradingExecutionEvents();
        }

        #endregion
    }
}
