/*
 * Turns server push events about favorites into updates of cached strategy providers. Each marked
 * or unmarked event starts a singular async operation with the provider id. The operation looks
 * the provider up in the cache, and if it is absent loads it and adds it to the cache. It then
 * sets IsFavorite and raises Marked or Unmarked. If the provider can't be loaded or does not
 * exist, the event is logged and dropped. Dispose ends both callback registrations and both
 * operations.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Async;
using Core.Container.Attributes;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
    [Export(InstanceKind.Single, "Copy", typeof(IStrategyProviderMarkedFavoriteEventsObserver))]
    public class StrategyProviderMarkedFavoriteEventsObserver : IStrategyProviderMarkedFavoriteEventsObserver
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(StrategyProviderMarkedFavoriteEventsObserver));

        /// <summary>
        /// Mark and unmark events each run through their own operation.
        /// </summary>
        private readonly ISingularAsyncOperation _markOperation;
        private readonly IFavoriteStrategyProviderLoader _strategyProviderLoader;
        private readonly IDisposable _strategyProviderMarkedFavoriteEventSubscription;
        private readonly IStrategyProvidersCache _strategyProvidersCache;
        private readonly IDisposable _strategyProviderUnmarkedFavoriteEventSubscription;
        private readonly ISingularAsyncOperation _unmarkOperation;

        public StrategyProviderMarkedFavoriteEventsObserver(
            ICopyCommunicator copyCommunicator,
            IStrategyProvidersCache strategyProvidersCache,
            IFavoriteStrategyProviderLoader strategyProviderLoader,
            ISingularAsyncOperationFactory singularAsyncOperationFactory)
        {
            _strategyProvidersCache = strategyProvidersCache;
            // Callbacks are registered in the constructor, so events are handled from creation
            // until Dispose.
            _strategyProviderMarkedFavoriteEventSubscription = copyCommunicator
                .RegisterCallback<ProtoJMFavoriteStrategyProviderMarkedEvent>(OnStrategyProviderMarkedFavorite);
            _strategyProviderUnmarkedFavoriteEventSubscription = copyCommunicator
                .RegisterCallback<ProtoJMFavoriteStrategyProviderUnmarkedEvent>(OnStrategyProviderUnmarkedFavorite);
            _strategyProviderLoader = strategyProviderLoader;
            // The id reaches the operation as an object and is cast back to long; the event
            // handlers start it with the event's StrategyProviderId.
            _markOperation = singularAsyncOperationFactory.Create(async (id, token) =>
            {
                await CheckAddAndProcess((long)id, MarkAndRaise, token);
            });
            _unmarkOperation = singularAsyncOperationFactory.Create(async (id, token) =>
            {
                await CheckAddAndProcess((long)id, UnmarkAndRaise, token);
            });
        }

        public event Action<IStrategyProvider> Marked;
        public event Action<IStrategyProvider> Unmarked;

        private void OnStrategyProviderMarkedFavorite(ProtoJMFavoriteStrategyProviderMarkedEvent @event, string clientMessageId)
        {
            _markOperation.Start(@event.StrategyProviderId);
        }

        private void OnStrategyProviderUnmarkedFavorite(ProtoJMFavoriteStrategyProviderUnmarkedEvent @event, string clientMessageId)
        {
            _unmarkOperation.Start(@event.StrategyProviderId);
        }

        private async Task CheckAddAndProcess(long strategyProviderId, Action<IStrategyProvider> postAction, IPublicCancellationToken token)
        {
            // A cached provider is changed through the reference the cache returns.
            var strategyProvider = _strategyProvidersCache.Get(strategyProviderId);
            if (strategyProvider == null)
            {
                // Cancelling the operation's token cancels the load through SystemThreadingToken.
                var loadedStrategyProvider = await _strategyProviderLoader.LoadAsync(strategyProviderId, token.SystemThreadingToken);
                // A failed load and a successful load with a null value (provider not found) both
                // end up in the log branch, and no event is raised.
                if (loadedStrategyProvider.IsSuccess && loadedStrategyProvider.Value != null)
                {
                    strategyProvider = loadedStrategyProvider.Value;
                    _strategyProvidersCache.AddIfNew(strategyProvider);
                }
                else
                {
                    _logger.Info($"No strategy provider exists to mark/unmark favorite. Id: {strategyProviderId}");
                    return;
                }
            }
            // postAction receives either the cached provider or the one just loaded.
            postAction(strategyProvider);
        }

        private void MarkAndRaise(IStrategyProvider strategyProvider)
        {
            // The flag is set before Marked fires, so handlers already see the updated value.
            strategyProvider.IsFavorite = true;
            Marked.Raise(strategyProvider);
        }

        private void UnmarkAndRaise(IStrategyProvider strategyProvider)
        {
            strategyProvider.IsFavorite = false;
            Unmarked.Raise(strategyProvider);
        }

        public void Dispose()
        {
            // The callback subscriptions are disposed before the operations, which stops new Start
            // calls on operations that are being disposed.
            _strategyProviderMarkedFavoriteEventSubscription.Dispose();
            _strategyProviderUnmarkedFavoriteEventSubscription.Dispose();
            _markOperation.Dispose();
            _unmarkOperation.Dispose();
        }
    }
}
