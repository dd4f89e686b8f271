/*
 * Single exported factory that builds the per-symbol promises. It keeps the asset repository,
 * symbol-category repository, translator, connection-status provider and dev-fail service it
 * receives, and passes the same instances to every promise. Each promise therefore subscribes to
 * those shared services' events until it cleans up. Each Create method picks the lookup subclass
 * that matches the identifier kind.
 */
using Common.Domain.Promises;
using Common.Domain.Repositories.Assets;
using Common.Domain.Symbols.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Common.Domain.Connection.Promises;
using Common.Domain.Connection;
using Common.Domain.Repositories;
using Common.Domain.Symbols;

namespace Common.Infrastructure.Server.Symbol
{
	[Export(InstanceKind.Single, typeof(IGetSymbolPromiseFactory))]
    public class GetSymbolPromiseFactory : IGetSymbolPromiseFactory
	{
		private readonly IAssetRepository _assetRepository;
		private readonly IDevFailService _devFailService;
		private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
		private readonly ISymbolCategoryRepository _symbolCategoryRepository;
		private readonly ISymbolTranslator _symbolTranslator;

        public GetSymbolPromiseFactory(
			IAssetRepository assetRepository,
			ISymbolCategoryRepository symbolCategoryRepository,
			ISymbolTranslator symbolTranslator,
			IServerConnectionStatusProvider serverConnectionStatusProvider,
			IDevFailService devFailService)
		{
			_assetRepository = assetRepository;
			_symbolCategoryRepository = symbolCategoryRepository;
			_symbolTranslator = symbolTranslator;
			_serverConnectionStatusProvider = serverConnectionStatusProvider;
			_devFailService = devFailService;
		}

		/// <summary>
		/// The request promise must resolve to a by-ID response, since the created promise casts
		/// the response to that type.
		/// </summary>
		public IPromise<GetSymbolPromiseResult> CreateById(long symbolId, IPromise<PromiseResultWithResponse> requestPromise)
		{
			return new GetSymbolByIdPromise(
				symbolId,
				requestPromise,
				_assetRepository,
				_symbolCategoryRepository,
				_symbolTranslator,
				_serverConnectionStatusProvider,
				_devFailService);
		}

		/// <summary>
		/// Name lookup matches exactly and also searches archived symbols, unlike the alias
		/// methods.
		/// </summary>
		public IPromise<GetSymbolPromiseResult> CreateByName(string symbolName, IPromise<PromiseResultWithResponse> requestPromise)
		{
			return new GetSymbolByNamePromise(
				symbolName,
				requestPromise,
				_assetRepository,
				_symbolCategoryRepository,
				_symbolTranslator,
				_serverConnectionStatusProvider,
				_devFailService);
		}

		/// <summary>
		/// Returns the concrete Trading Central alias lookup; only enabled, non-archived symbols
		/// can match.
		/// </summary>
		public IPromise<GetSymbolPromiseResult> CreateByTradingCentralAlias(string tradingCentralAlias, IPromise<PromiseResultWithResponse> requestPromise)
		{
			return new GetSymbolByTradingCentralAliasPromiseBase(
				tradingCentralAlias,
				requestPromise,
				_assetRepository,
				_symbolCategoryRepository,
				_symbolTranslator,
				_serverConnectionStatusProvider,
				_devFailService);
		}

		/// <summary>
		/// The request promise must carry an Autochartist alias response; the first enabled symbol
		/// with that alias is used.
		/// </summary>
		public IPromise<GetSymbolPromiseResult> CreateByAutochartistAlias(string autochartistAlias, IPromise<PromiseResultWithResponse> requestPromise)
		{
			return new GetSymbolByAutochartistAliasPromise(
				autochartistAlias,
				requestPromise,
				_assetRepository,
				_symbolCategoryRepository,
				_symbolTranslator,
				_serverConnectionStatusProvider,
				_devFailService);
		}
	}
}
