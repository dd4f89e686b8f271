/*
 * Single exported factory that builds combined-symbol promises. It either merges existing
 * per-symbol promises or turns one server request into several symbols through the async
 * translator it was given.
 */
using Common.Domain.Promises;
using Common.Domain.Repositories.Assets;
using Common.Domain.Symbols.Promises;
using Core.Container.Attributes;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Application;
using Common.Domain.Connection.Promises;
using Common.Domain.Connection;

namespace Common.Infrastructure.Server.Symbol
{
	[Export(InstanceKind.Single, typeof(IGetSeveralSymbolsPromiseFactory))]
	public class GetSeveralSymbolsPromiseFactory : IGetSeveralSymbolsPromiseFactory
	{
		private readonly ISymbolModelAsyncTranslator _translator;

		public GetSeveralSymbolsPromiseFactory(ISymbolModelAsyncTranslator translator)
		{
			_translator = translator;
		}

		public IPromise<GetSeveralSymbolModelsPromiseResult> CreateFromPromises(IPromise<GetSymbolPromiseResult>[] getSymbolPromises)
		{
			return new GetSeveralSymbolsPromise(getSymbolPromises);
		}

		public IPromise<GetSeveralSymbolModelsPromiseResult> CreateFromRequestPromise(IPromise<PromiseResultWithResponse> requestPromise)
		{
			// The injected translator is used only on this path; CreateFromPromises ignores it.
			return new GetSeveralSymbolsFromServerResponsePromise(requestPromise, _translator);
		}
	}
}
