/*
 * Waits for its dependencies and then builds a symbol model from a single server symbol message.
 * Readiness events from the asset repository and the category repository both call TryToTranslate,
 * which goes ahead only once both are ready. It fetches the base and quote assets together and
 * resolves the category, and the translator combines them into the result. Losing server
 * readiness, or a failed asset fetch, completes the promise with Failed unless it has already
 * completed. Cleanup removes all three event subscriptions.
 */
using System.Linq;
using System.Threading;
using Core.Container.Attributes;
using Core.Connection.Protobuf.Server.Common;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Assets;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Promises;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings.CTrader;
using Enumerable = System.Linq.Enumerable;

namespace Common.Infrastructure.Server.Symbol.Promises
{
    /// <summary>
    /// PerDependency promise that turns one ProtoSymbol into a symbol model once both the asset and
    /// the category repositories are ready, failing if the server connection is or becomes not
    /// ready.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof (ITranslateSymbolModelPromise))]
    public class TranslateSymbolPromise : Promise<SymbolModelPromiseResult>, ITranslateSymbolModelPromise
    {
        private readonly IAssetRepository _assetRepository;
        private readonly ProtoSymbol _protoSymbol;
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
        private readonly ISymbolCategoryRepository _symbolCategoryRepository;
        private readonly ISymbolTranslator _symbolTranslator;

        public TranslateSymbolPromise(ProtoSymbol protoSymbol,
            CancellationToken cancellationToken,
            IAssetRepository assetRepository,
            ISymbolCategoryRepository symbolCategoryRepository,
            ISymbolTranslator symbolTranslator,
            IServerConnectionStatusProvider serverConnectionStatusProvider) : base(cancellationToken)
        {
            _protoSymbol = protoSymbol;
            _assetRepository = assetRepository;
            _symbolCategoryRepository = symbolCategoryRepository;
            _symbolTranslator = symbolTranslator;
            _serverConnectionStatusProvider = serverConnectionStatusProvider;
            // If the token is already cancelled at construction, the promise makes no
            // subscriptions and starts no work.
            if (IsCancelled)
            {
                return;
            }
            _assetRepository.IsReadyChanged += TryToTranslate;
            _symbolCategoryRepository.IsReadyChanged += TryToTranslate;
            _serverConnectionStatusProvider.NotReady += RaiseFailedIfNotCompleted;
            // Called once directly because both repositories may already be ready, and in that
            // case no IsReadyChanged event would follow.
            TryToTranslate();
            // Checked after subscribing, so a connection that is already not ready fails the
            // promise, unless translation has completed first.
            if (!_serverConnectionStatusProvider.IsReady)
            {
                RaiseFailedIfNotCompleted();
            }
        }

        protected override void Cleanup()
        {
            _assetRepository.IsReadyChanged -= TryToTranslate;
            _symbolCategoryRepository.IsReadyChanged -= TryToTranslate;
            _serverConnectionStatusProvider.NotReady -= RaiseFailedIfNotCompleted;
            base.Cleanup();
        }

        private void TryToTranslate()
        {
            // Every readiness change runs this again; it continues only when both repositories are
            // ready and the token has not been cancelled.
            if (!_assetRepository.IsReady || !_symbolCategoryRepository.IsReady || CancellationToken.IsCancellationRequested)
            {
                return;
            }
            var baseAssetId = _protoSymbol.BaseAssetId;
            var quoteAssetId = _protoSymbol.QuoteAssetId;
            var baseAssetPromise = _assetRepository.GetAssetByIdAsync(baseAssetId, CancellationToken);
            var quoteAssetPromise = _assetRepository.GetAssetByIdAsync(quoteAssetId, CancellationToken);
            // The two asset lookups are awaited together, and a failure in either fails the whole
            // translation.
            var multiPromise = new MultiPromise<AssetPromiseResult>(new[] {baseAssetPromise, quoteAssetPromise}, CancellationToken);
            // Besides the category id, the lookup also receives the symbol's name and symbol id.
            var symbolCategory = _symbolCategoryRepository.GetCategoryByIdOrDefault(_protoSymbol.SymbolCategoryId, _protoSymbol.Name, _protoSymbol.SymbolId);
            multiPromise.OnFailure(_ =>
            {
                RaiseFailedIfNotCompleted();
            }).OnSuccess(r =>
            {
                // NotNull is applied to each asset, and the results are matched by id rather than
                // by position. For example, base id 1 and quote id 2 pick assets 1 and 2 whatever
                // order they come back in.
                var assets = r.Results.SelectArray(assetPromiseResult => assetPromiseResult.Asset.NotNull());
                var baseAsset = assets.First(a => a.AssetId == baseAssetId);
                var quoteAsset = assets.First(a => a.AssetId == quoteAssetId);
                OnAssetsObtained(_protoSymbol, baseAsset, quoteAsset, symbolCategory);
            });
        }

        private void OnAssetsObtained(ProtoSymbol protoSymbol, IAsset baseAsset, IAsset quoteAsset, ISymbolCategory symbolCategory)
        {
            // The asset class comes from the category, not from the proto symbol.
            var assetClass = symbolCategory.AssetClass;
            var symbol = _symbolTranslator.Translate(protoSymbol, assetClass, symbolCategory, baseAsset, quoteAsset);
            RaiseCompleted(new SymbolModelPromiseResult(symbol));
        }

        private void RaiseFailedIfNotCompleted()
        {
            // This guard stops a late NotReady event or asset failure from completing the promise
            // a second time.
            if (!IsCompleted)
            {
                RaiseCompleted(SymbolModelPromiseResult.Failed);
            }
        }
    }
}
