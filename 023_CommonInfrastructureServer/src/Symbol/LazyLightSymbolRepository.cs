/*
 * Keeps a store of light symbol entries filled from two sources: the server's symbol list response
 * and per-symbol updates raised by the full symbol repository. A list response is translated only
 * when the translator also reports ready, and the response is held in a field until then;
 * whichever of the two arrives last triggers the translation. Each translated batch is written
 * into the shared storage, and the enabled-only filtered view is then refreshed. Loading is lazy:
 * the list request goes out only when a caller asks for items. A disconnect drops the held
 * response, and Dispose detaches every handler the constructor attached.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Promises;
using Common.Infrastructure.Server.Repositories.Lazy;
using Common.Infrastructure.Server.Symbol.LightSymbols;
using Common.Infrastructure.Server.Translators;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.Symbol
{
    [Export(InstanceKind.Single, typeof(ILazyLightSymbolRepository))]
    public class LazyLightSymbolRepository : RepositoryBase, ILazyLightSymbolRepository
    {
        private readonly IServerCommunicator _serverCommunicator;
        private readonly IFilteredRepositoryItemsCollection<ILightSymbol> _enabledSymbols;
        private readonly ILazyRepositoryRequestSender _lazyRequestSender;
        private readonly ILightSymbolStorage _lightSymbolStorage;
        private readonly ILightSymbolTranslator _lightSymbolTranslator;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly ISymbolRepository _symbolRepository;

        /// <summary>
        /// Last list response received. It is kept so translation can still run if the translator
        /// was not ready when the response arrived, and it is cleared on disconnect.
        /// </summary>
        private ProtoLightSymbolListRes _response;

        public LazyLightSymbolRepository(
            IServerCommunicator serverCommunicator,
            ILightSymbolTranslator lightSymbolTranslator,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            ILightSymbolStorage lightSymbolStorage,
            ILazyRepositoryRequestSenderFactory lazyRepositoryRequestSenderFactory,
            ISymbolRepository symbolRepository,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
            : base(serverCommunicator)
        {
            _serverCommunicator = serverCommunicator;
            _lightSymbolTranslator = lightSymbolTranslator;
            _lightSymbolStorage = lightSymbolStorage;
            _symbolRepository = symbolRepository;

            _lightSymbolTranslator.IsReadyChanged += OnTranslatorReadyChanged;
            _serverCommunicator.RegisterCallback<ProtoLightSymbolListRes>(OnSymbolsReceived);
            
            // The filtered view is built over the same collection object the storage exposes. It
            // is refreshed explicitly after each storage write rather than tracking changes
            // itself.
            Symbols = _lightSymbolStorage.Symbols;
            _enabledSymbols = filteredRepositoryItemsCollectionFactory.Create(Symbols, new EnabledLightSymbolsFilter());
            // The sender gets a lambda rather than a request instance, so a new request object is
            // built each time it decides to send.
            _lazyRequestSender = lazyRepositoryRequestSenderFactory.Create(() => new ProtoLightSymbolListReq());
            _privateCancellationToken = privateCancellationTokenFactory.Create();
            _symbolRepository.SymbolsUpdated += OnSymbolsUpdated;
        }

        public IRepositoryItems<ILightSymbol> Symbols { get; }
        public IRepositoryItems<ILightSymbol> EnabledSymbols => _enabledSymbols;

        public ILightSymbol GetSymbolById(long symbolId) => _lightSymbolStorage.GetSymbolById(symbolId);

        /// <summary>
        /// The sender decides whether a request is needed; the response arrives later through
        /// OnSymbolsReceived.
        /// </summary>
        public void LoadItemsIfNeeded() => _lazyRequestSender.SendRequestIfNeeded();

        /// <summary>
        /// This async void handler awaits the fetch through AsTaskWithoutException, using the token
        /// that Dispose cancels. The translated models are then added to or updated in storage, and
        /// the filtered view is refreshed.
        /// </summary>
        private async void OnSymbolsUpdated(IEnumerable<long> symbolIds)
        {
            var promiseResult = await _symbolRepository.GetSeveralSymbolModelsByIds(symbolIds, _privateCancellationToken.PublicToken).AsTaskWithoutException();
            var lightSymbols = promiseResult.SymbolModels.Select(_lightSymbolTranslator.Translate).ToArray();
            _lightSymbolStorage.AddOrUpdateRange(lightSymbols);
            _enabledSymbols.Refresh();
        }

        private void OnTranslatorReadyChanged()
        {
            TryToTranslateSymbols();
        }

        private void OnSymbolsReceived(ProtoLightSymbolListRes response, string cmdId)
        {
            _response = response;
            TryToTranslateSymbols();
        }

        private void TryToTranslateSymbols()
        {
            // Both conditions must hold. If the response comes first, it waits for IsReadyChanged;
            // if the translator becomes ready first, it waits for the response. The IsReady check
            // also covers a change to not-ready.
            if (!_lightSymbolTranslator.IsReady || _response == null)
            {
                return;
            }

            var lightSymbols = _response.Symbol.Select(_lightSymbolTranslator.Translate).ToArray();
            _lightSymbolStorage.AddOrUpdateRange(lightSymbols);
            _enabledSymbols.Refresh();
            _logger.Info("LazyLightSymbolRepository is ready");
            // Set again each time a held response is translated, including repeats caused by the
            // translator's ready flag changing.
            IsReady = true;
        }

        protected override void OnDisconnected()
        {
            base.OnDisconnected();
            // After a reconnect, a translator ready change will not re-apply the old list; a new
            // response must arrive first.
            _response = null;
        }

        public override void Dispose()
        {
            _symbolRepository.SymbolsUpdated -= OnSymbolsUpdated;
            _serverCommunicator.UnregisterCallback<ProtoLightSymbolListRes>(OnSymbolsReceived);
            _lightSymbolTranslator.IsReadyChanged -= OnTranslatorReadyChanged;
            // Cancels the token passed to fetches started in OnSymbolsUpdated.
            _privateCancellationToken.Cancel();

            _enabledSymbols.Dispose();
            _lazyRequestSender.Dispose();
            base.Dispose();
        }
        
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(LazyLightSymbolRepository));
    }
}
