/*
 * Lookup strategy for the shared symbol-promise base that finds a symbol by numeric ID in the
 * server response. It returns either a regular or an archived entry for the base to translate.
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
	public class GetSymbolByIdPromise : GetSymbolPromiseBase
	{
		private readonly long _symbolId;

		[Obsolete("Use async await instead")]
		public GetSymbolByIdPromise(long symbolId, IPromise<PromiseResultWithResponse> requestPromise, IAssetRepository assetRepository, ISymbolCategoryRepository symbolCategoryRepository, ISymbolTranslator symbolTranslator, IServerConnectionStatusProvider serverConnectionStatusProvider, IDevFailService devFailService)
			: base(requestPromise, assetRepository, symbolCategoryRepository, symbolTranslator, serverConnectionStatusProvider, devFailService)

		{
			_symbolId = symbolId;
		}

		protected override bool TryGetProtoSymbol(PromiseResultWithResponse serverAsyncResultWithResponse, out object protoSymbolOrProtoArchivedSymbol)
		{
			var receivedProtoSymbol = (ProtoSymbolByIdRes)serverAsyncResultWithResponse.Response;
			// Regular symbols are checked first, by Id. SingleOrDefault throws if two entries
			// share the ID rather than picking one.
			protoSymbolOrProtoArchivedSymbol = receivedProtoSymbol.Symbol.SingleOrDefault(s => s.Id == _symbolId);
			if (protoSymbolOrProtoArchivedSymbol == null)
				protoSymbolOrProtoArchivedSymbol = receivedProtoSymbol.ArchivedSymbol.SingleOrDefault(s => s.SymbolId == _symbolId);
			return protoSymbolOrProtoArchivedSymbol != null;
		}
	}
}
