/*
 * Keeps per-symbol market-depth models in step with the server. Depth events from the server
 * communicator are resolved to a symbol model and written into storage, which raises
 * SymbolMarketDepthChangedEvent. Storage is wiped when the communicator becomes ready. A symbol's
 * depth is also cleared whenever the subscription manager reports it subscribed or unsubscribed,
 * so quotes from an earlier stream are not mixed with new ones. Readiness mirrors the
 * communicator's IsReady, and Dispose detaches each handler the constructor attached.
 */
using Common.Domain.Application.Events.Simple;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Symbols.MarketDepth;
using Common.Domain.Symbols.Promises;
using Common.Infrastructure.Server.Repositories.MarketDepth.Storage;
using Core.Connection.Protobuf.Server.Common;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Threading;

namespace Common.Infrastructure.Server.Repositories.MarketDepth
{
    [Export(InstanceKind.Single, typeof(IMarketDepthRepository))]
    [UsedImplicitly]
    public class MarketDepthRepository : ReadyStatusProviderBase, IMarketDepthRepository
    {
        /// <summary>
        /// A single storage instance is created from the factory in the constructor, and every
        /// read, update and clear goes through it.
        /// </summary>
        private readonly IMarketDepthModelStorage _marketDepthModelStorage;
        private readonly IMarketDepthSubscriptionManager _marketDepthSubscriptionManager;
        private readonly IServerCommunicator _serverCommunicator;
        private readonly ISymbolRepository _symbolRepository;

        public MarketDepthRepository(IServerCommunicator serverCommunicator,
            ISymbolRepository symbolRepository,
            IFactory<IMarketDepthModelStorage> marketDepthModelStorageFactory,
            IMarketDepthSubscriptionManager marketDepthSubscriptionManager) : base(ThreadKind.Main)
        {
            _symbolRepository = symbolRepository;
            _marketDepthSubscriptionManager = marketDepthSubscriptionManager;
            _serverCommunicator = serverCommunicator;
            _marketDepthModelStorage = marketDepthModelStorageFactory.Create();

            _serverCommunicator.IsReadyChanged += OnServerCommunicatorIsReadyChanged;
            _serverCommunicator.RegisterCallback<ProtoDepthEvent>(OnMarketDepthEventReceived);
            _marketDepthSubscriptionManager.SubscribedToSymbols += OnSubscribedToSymbols;
            _marketDepthSubscriptionManager.UnsubscribedFromSymbols += OnUnsubscribedFromSymbols;

            // Sets the initial ready state from the communicator; later changes arrive through
            // OnServerCommunicatorIsReadyChanged.
            UpdateIsReady();
        }

        public IMarketDepthModel GetMarketDepthForSymbol(ISymbol symbol, MarketDepthQuoteType marketDepthQuoteType)
        {
            return _marketDepthModelStorage.GetMarketDepthForSymbol(symbol, marketDepthQuoteType);
        }

        public ISimpleEvent<MarketDepthChangedArgs> SymbolMarketDepthChangedEvent =>
            _marketDepthModelStorage.SymbolMarketDepthChangedEvent;

        private void OnUnsubscribedFromSymbols(long[] ids)
        {
            ClearMarketDepthForSymbols(ids);
        }

        /// <summary>
        /// Clearing on subscribe as well as on unsubscribe drops any depth left over from an
        /// earlier subscription, so the model is rebuilt from the first event of the new stream.
        /// </summary>
        private void OnSubscribedToSymbols(long[] ids)
        {
            ClearMarketDepthForSymbols(ids);
        }

        private void ClearMarketDepthForSymbols(System.Collections.Generic.IEnumerable<long> symbolIds)
        {
            foreach (var symbolId in symbolIds)
            {
                ClearMarketDepthForSymbol(symbolId);
            }
        }

        private void ClearMarketDepthForSymbol(long symbolId)
        {
            _marketDepthModelStorage.ClearMarketDepthForSymbolId(symbolId);
        }

        private void OnMarketDepthEventReceived(ProtoDepthEvent protoDepthEvent, string cmdId)
        {
            // The checked cast throws OverflowException if the server id does not fit in a long,
            // rather than wrapping to a different symbol id.
            var symbolId = checked((long) protoDepthEvent.SymbolId);
            // The symbol lookup is asynchronous and uses no cancellation. Storage is updated only
            // on success, so an event whose symbol cannot be resolved is dropped.
            _symbolRepository.GetSymbolModelById(symbolId, PublicCancellationToken.None)
                .OnSuccess(result => { _marketDepthModelStorage.UpdateMarketDepth(result.SymbolModel, protoDepthEvent); });
        }

        private void OnServerCommunicatorIsReadyChanged()
        {
            // Only the change to ready clears storage, so models built on a previous connection
            // are discarded before new events are applied; going not-ready leaves them in place.
            if (_serverCommunicator.IsReady)
            {
                _marketDepthModelStorage.Clear();
            }

            UpdateIsReady();
        }

        private void UpdateIsReady()
        {
            IsReady = _serverCommunicator.IsReady;
        }

        public void Dispose()
        {
            _serverCommunicator.IsReadyChanged -= OnServerCommunicatorIsReadyChanged;
            _marketDepthSubscriptionManager.SubscribedToSymbols -= OnSubscribedToSymbols;
            _marketDepthSubscriptionManager.UnsubscribedFromSymbols -= OnUnsubscribedFromSymbols;

            _serverCommunicator.UnregisterCallback<ProtoDepthEvent>(OnMarketDepthEventReceived);
        }
    }
}
