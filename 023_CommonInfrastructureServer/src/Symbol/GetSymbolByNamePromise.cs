/*
 * Lookup strategy for the shared symbol-promise base that finds a symbol by exact, case-sensitive
 * name equality. It searches live symbols before archived ones.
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
	public class GetSymbolByNamePromise : GetSymbolPromiseBase
	{
		private readonly string _symbolName;

		[Obsolete("Use async await instead")]
		public GetSymbolByNamePromise(string symbolName, IPromise<PromiseResultWithResponse> requestPromise, IAssetRepository assetRepository, ISymbolCategoryRepository symbolCategoryRepository, ISymbolTranslator symbolTranslator, IServerConnectionStatusProvider serverConnectionStatusProvider, IDevFailService devFailService)
			: base(requestPromise, assetRepository, symbolCategoryRepository, symbolTranslator, serverConnectionStatusProvider, devFailService)

		{
			_symbolName = symbolName;
		}

		protected override bool TryGetProtoSymbol(PromiseResultWithResponse serverAsyncResultWithResponse, out object protoSymbolOrProtoArchivedSymbol)
		{
			// The cast assumes a by-name response; any other response type throws
			// InvalidCastException.
			var protoSymbolByNameRes = (ProtoSymbolByNameRes)serverAsyncResultWithResponse.Response;
			// Unlike the alias lookups, disabled symbols are not filtered out, and a duplicate
			// name makes SingleOrDefault throw.
			protoSymbolOrProtoArchivedSymbol = protoSymbolByNameRes.Symbol.SingleOrDefault(s => s.Name == _symbolName);
			if (protoSymbolOrProtoArchivedSymbol == null)
				protoSymbolOrProtoArchivedSymbol = protoSymbolByNameRes.ArchivedSymbol.SingleOrDefault(s => s.Name == _symbolName);
			return protoSymbolOrProtoArchivedSymbol != null;
		}
	}
}
