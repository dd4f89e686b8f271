/*
 * Turns a server symbol response into a domain symbol. When the server request succeeds, the
 * response goes to a subclass lookup and the chosen entry is translated. Archived entries are
 * translated straight away. Regular ones wait until both the asset and symbol-category
 * repositories are ready, then fetch base and quote assets in parallel and complete when both
 * arrive. A server failure, a disconnect or a failed asset fetch ends the promise with an error,
 * but only if it has not already completed. Repository and connection events subscribed in the
 * constructor are released in Cleanup.
 */
using System;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Assets;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Promises;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Application;

namespace Common.Infrastructure.Server.Symbol
{
	public abstract class GetSymbolPromiseBase : PromiseWithoutCancellationToken<GetSymbolPromiseResult>
	{
		private readonly IAssetRepository _assetRepository;
		private readonly IDevFailService _devFailService;
		private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
		private readonly ISymbolCategoryRepository _symbolCategoryRepository;
		private readonly ISymbolTranslator _symbolTranslator;
		private IAssetClass _assetClass;
		private IAsset _baseAsset;
		private IAsset _quoteAsset;
		/// <summary>
		/// Holds either a ProtoSymbol or a ProtoArchivedSymbol once the lookup succeeds. While it
		/// is null, repository readiness events do nothing, because the switch in TryTranslate
		/// matches no case.
		/// </summary>
		private object _protoSymbolOrProtoArchivedSymbol;
		private ISymbolCategory _symbolCategory;

		[Obsolete("Use async await instead")]
		protected GetSymbolPromiseBase(IPromise<PromiseResultWithResponse> requestPromise, IAssetRepository assetRepository, ISymbolCategoryRepository symbolCategoryRepository, ISymbolTranslator symbolTranslator, IServerConnectionStatusProvider serverConnectionStatusProvider, IDevFailService devFailService)
		{
			_assetRepository = assetRepository;
			// Readiness changes re-run translation, so a response that arrived before the
			// repositories were ready is finished later.
			_assetRepository.IsReadyChanged += TryTranslate;

			_symbolCategoryRepository = symbolCategoryRepository;
			_symbolCategoryRepository.IsReadyChanged += TryTranslate;

			_symbolTranslator = symbolTranslator;

			_serverConnectionStatusProvider = serverConnectionStatusProvider;
			_serverConnectionStatusProvider.Disconnected += OnDisconnected;

			_devFailService = devFailService;

			requestPromise
				.OnSuccess(OnSymbolsReceived)
				.OnFailure(OnServerRequestFailed);
		}

		private void OnDisconnected(DisconnectReason disconnectReason)
		{
			RaiseFailed(GetSymbolError.Other);
		}

		private void OnServerRequestFailed(PromiseResultWithResponse result)
		{
			RaiseFailed(ResolveError(result.Error?.ErrorCode));
		}

		private static GetSymbolError ResolveError(string errorCode)
		{
			const ProtoCSErrorCode protoCsSymbolCatalogDisplayIsNotSetForAccount = ProtoCSErrorCode.ERR_CS_SYMBOL_CATALOG_DISPLAY_IS_NOT_SET_FOR_ACCOUNT;
			// Only the code for an account without a symbol catalog display maps to
			// SymbolNotFound. Any other code, an unparsable one, or a null one maps to Other.
			return Enum.TryParse(errorCode, out ProtoCSErrorCode result) && result == protoCsSymbolCatalogDisplayIsNotSetForAccount ? GetSymbolError.SymbolNotFound : GetSymbolError.Other;
		}

		private void RaiseFailed(GetSymbolError error)
		{
			// Guards against late events, such as a disconnect after success, overwriting a result
			// already raised.
			if (IsCompleted)
				return;

			RaiseCompleted(new GetSymbolPromiseResult(error));
		}

		private void OnSymbolsReceived(PromiseResultWithResponse serverAsyncResultWithResponse)
		{
			if (!TryGetProtoSymbol(serverAsyncResultWithResponse, out _protoSymbolOrProtoArchivedSymbol))
			{
				RaiseFailed(GetSymbolError.SymbolNotFound);
				return;
			}

			TryTranslate();
		}

		private void TryTranslate()
		{
			switch (_protoSymbolOrProtoArchivedSymbol)
			{
				case ProtoSymbol protoSymbol:
					TryTranslateRegularSymbol(protoSymbol);
					break;

				case ProtoArchivedSymbol protoArchivedSymbol:
					TryTranslateArchivedSymbol(protoArchivedSymbol);
					break;
			}
		}

		private void TryTranslateArchivedSymbol(ProtoArchivedSymbol protoArchivedSymbol)
		{
			var symbol = _symbolTranslator.TranslateArchivedSymbol(protoArchivedSymbol);
			RaiseCompleted(new GetSymbolPromiseResult(true, symbol));
		}

		private void TryTranslateRegularSymbol(ProtoSymbol protoSymbol)
		{
			// Returns early until both repositories are ready; the readiness handlers call back
			// here. The IsCompleted check stops further work once a result exists.
			if (!_assetRepository.IsReady || !_symbolCategoryRepository.IsReady || _protoSymbolOrProtoArchivedSymbol == null || IsCompleted)
				return;

			// A symbol quoting an asset against itself is reported to the dev-fail service, but
			// translation still proceeds.
			if (protoSymbol.BaseAssetId == protoSymbol.QuoteAssetId)
				_devFailService.FailIfNeeded($"Symbol {protoSymbol.Name} with ID {protoSymbol.SymbolId} has the same baseAssetId and quoteAssetId");

			_symbolCategory = _symbolCategoryRepository.GetCategoryByIdOrDefault(protoSymbol.SymbolCategoryId, protoSymbol.Name, protoSymbol.SymbolId);

			_assetClass = _symbolCategory.AssetClass;

			// Both asset requests run concurrently; whichever returns second triggers completion.
			_assetRepository.GetAssetByIdAsync(protoSymbol.BaseAssetId, CancellationToken)
				.OnSuccess(OnGetBaseAssetPromiseReceived)
				.OnFailure(OnGetAssetPromiseFailed);

			_assetRepository.GetAssetByIdAsync(protoSymbol.QuoteAssetId, CancellationToken)
				.OnSuccess(OnGetQuoteAssetPromiseReceived)
				.OnFailure(OnGetAssetPromiseFailed);
		}

		private void CompletePromiseIfBaseAndQuoteAssetsAreReady()
		{
			// For example, if the quote asset arrives first, this returns early until the base
			// asset callback sets the other field.
			if (_baseAsset == null || _quoteAsset == null || _protoSymbolOrProtoArchivedSymbol == null)
				return;

			var symbol = _symbolTranslator.Translate((ProtoSymbol)_protoSymbolOrProtoArchivedSymbol, _assetClass, _symbolCategory, _baseAsset, _quoteAsset);

			RaiseCompleted(new GetSymbolPromiseResult(true, symbol));
		}

		private void OnGetBaseAssetPromiseReceived(AssetPromiseResult assetPromiseResult)
		{
			_baseAsset = assetPromiseResult.Asset;
			CompletePromiseIfBaseAndQuoteAssetsAreReady();
		}

		private void OnGetQuoteAssetPromiseReceived(AssetPromiseResult assetPromiseResult)
		{
			_quoteAsset = assetPromiseResult.Asset;
			CompletePromiseIfBaseAndQuoteAssetsAreReady();
		}

		private void OnGetAssetPromiseFailed(AssetPromiseResult assetPromiseResult)
		{
			RaiseFailed(GetSymbolError.Other);
		}

		protected override void Cleanup()
		{
			// Unsubscribing keeps the repositories and connection provider from holding references
			// to this promise and invoking it after completion.
			_assetRepository.IsReadyChanged -= TryTranslate;
			_symbolCategoryRepository.IsReadyChanged -= TryTranslate;
			_serverConnectionStatusProvider.Disconnected -= OnDisconnected;
			base.Cleanup();
		}

		protected abstract bool TryGetProtoSymbol(PromiseResultWithResponse serverAsyncResultWithResponse, out object protoSymbolOrProtoArchivedSymbol);
	}
}
