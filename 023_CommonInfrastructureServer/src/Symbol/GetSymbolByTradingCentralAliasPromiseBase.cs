/*
 * Concrete lookup strategy for the shared symbol-promise base that selects a symbol by its Trading
 * Central alias. Asset loading and translation are left to the base.
 */
using System;
using System.Linq;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Assets;
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Application;

namespace Common.Infrastructure.Server.Symbol
{
	public class GetSymbolByTradingCentralAliasPromiseBase : GetSymbolPromiseBase
	{
		private readonly string _alias;

		[Obsolete("Use async await instead")]
		public GetSymbolByTradingCentralAliasPromiseBase(string alias, IPromise<PromiseResultWithResponse> requestPromise, IAssetRepository assetRepository, ISymbolCategoryRepository symbolCategoryRepository, ISymbolTranslator symbolTranslator, IServerConnectionStatusProvider serverConnectionStatusProvider, IDevFailService devFailService)
			: base(requestPromise, assetRepository, symbolCategoryRepository, symbolTranslator, serverConnectionStatusProvider, devFailService)

		{
			_alias = alias;
		}

		protected override bool TryGetProtoSymbol(PromiseResultWithResponse serverAsyncResultWithResponse, out object protoSymbolOrProtoArchivedSymbol)
		{
			// The response must be a Trading Central alias response; otherwise the cast throws
			// InvalidCastException.
			var protoSymbolByTradingCentralAliasRes = (ProtoSymbolByTradingCentralAliasRes)serverAsyncResultWithResponse.Response;
			// Disabled entries are skipped and archived symbols are not consulted. If several
			// enabled symbols share the alias, FirstOrDefault returns the first in response order;
			// if none match, the base fails with SymbolNotFound.
			protoSymbolOrProtoArchivedSymbol = protoSymbolByTradingCentralAliasRes.Symbol.FirstOrDefault(s => s.TradingCentralAlias == _alias && s.Enabled);
			return protoSymbolOrProtoArchivedSymbol != null;
		}
	}
}
