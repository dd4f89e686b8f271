/*
 * Keeps the popular, enabled light symbols available as a filtered live view over the shared
 * light-symbol storage, and loads them from the server on demand. LoadPopularSymbolsIfNeeded hands
 * the favorite-light-symbols request to a lazy request sender. The response arrives through a
 * registered callback and is kept until the translator is also ready, so either event can be the
 * one that starts translation. Translated symbols are merged into storage, the filter exposes the
 * matching ones through EnabledSymbols, and IsReady is set. A disconnect drops the kept response,
 * and Dispose detaches both subscriptions and the filtered view.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Connection.Protobuf.Server.Common;
using Common.Infrastructure.Server.Repositories.Lazy;
using Common.Infrastructure.Server.Translators;
using Common.Domain.Connection;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Symbols;

namespace Common.Infrastructure.Server.Symbol.LightSymbols
{
    [Export(InstanceKind.Single, typeof(ILazyPopularLightSymbolRepository))]
    public sealed class LazyPopularLightSymbolRepository : RepositoryBase, ILazyPopularLightSymbolRepository
    {
        private readonly ILazyRepositoryRequestSender _lazyRepositoryRequestSender;
        private readonly IFilteredRepositoryItemsCollection<ILightSymbol> _lightSymbols;
        private readonly ILightSymbolStorage _lightSymbolStorage;
        private readonly ILightSymbolTranslator _lightSymbolTranslator;
        /// <summary>
        /// Holds the last response until it can be translated; it is null before the first response
        /// and again after a disconnect.
        /// </summary>
        private ProtoFavoriteLightSymbolsRes _response;


        public LazyPopularLightSymbolRepository(ILazyRepositoryRequestSenderFactory lazyRepositoryRequestSenderFactory,
            ILightSymbolStorage lightSymbolStorage,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IServerCommunicator serverCommunicator,
            ILightSymbolTranslator lightSymbolTranslator)
            : base(serverCommunicator)
        {
            _lightSymbolStorage = lightSymbolStorage;
            _lightSymbolTranslator = lightSymbolTranslator;
            // The lambda supplies the request message that the lazy sender sends.
            _lazyRepositoryRequestSender = lazyRepositoryRequestSenderFactory.Create(() => new ProtoFavoriteLightSymbolsReq());
            // The view is built over the whole storage, not only this repository's response, so
            // any stored symbol that passes the filter shows up here.
            _lightSymbols = filteredRepositoryItemsCollectionFactory.Create<ILightSymbol>(_lightSymbolStorage.Symbols, new PopularMarketsFilter());
            EnabledSymbols = _lightSymbols;
            _lightSymbolTranslator.IsReadyChanged += TryToTranslateLightSymbols;
            Communicator.RegisterCallback<ProtoFavoriteLightSymbolsRes>(OnLightSymbolsReceived);
        }


        public IRepositoryItems<ILightSymbol> EnabledSymbols { get; }


        private sealed class PopularMarketsFilter : IRepositoryItemsFilter<ILightSymbol>
        {
            /// <summary>
            /// A symbol must be both popular and enabled; for example, a popular symbol that is
            /// disabled is left out.
            /// </summary>
            public bool MatchesTheFilter(ILightSymbol item) => item.IsInPopularMarkets && item.IsEnabled;


            #region IRepositoryItemsFilter Implementation
            public event Action Changed;
            #endregion
        }

        public void LoadPopularSymbolsIfNeeded() => _lazyRepositoryRequestSender.SendRequestIfNeeded();

        /// <summary>
        /// Called both from the response callback and from translator readiness changes, and
        /// whichever of the two happens second does the work. It does nothing while either the
        /// translator or the response is missing.
        /// </summary>
        private void TryToTranslateLightSymbols()
        {
            if (_lightSymbolTranslator.IsReady == false || _response == null)
            {
                return;
            }
            // Select is deferred, so each symbol is actually translated while AddOrUpdateRange
            // enumerates the sequence.
            var symbols = _response.Symbol.Select(_lightSymbolTranslator.Translate);
            _lightSymbolStorage.AddOrUpdateRange(symbols);
            // The response is kept after use, so a later readiness change with the translator
            // ready merges it again; AddOrUpdateRange turns known ids into updates.
            IsReady = true;
        }

        private void OnLightSymbolsReceived(ProtoFavoriteLightSymbolsRes protoFavoriteLightSymbolsRes, string cmdId)
        {
            _response = protoFavoriteLightSymbolsRes;
            TryToTranslateLightSymbols();
        }

        protected override void OnDisconnected()
        {
            base.OnDisconnected();
            // Clearing the response after the base handling stops a translator readiness change
            // after the disconnect from merging old symbols back in.
            _response = null;
        }

        public sealed override void Dispose()
        {
            // Both event sources are detached before the filtered view is disposed, so no callback
            // reaches the view afterwards.
            _lightSymbolTranslator.IsReadyChanged -= TryToTranslateLightSymbols;
            Communicator.UnregisterCallback<ProtoFavoriteLightSymbolsRes>(OnLightSymbolsReceived);
            _lightSymbols.Dispose();
            base.Dispose();
        }
    }
}
