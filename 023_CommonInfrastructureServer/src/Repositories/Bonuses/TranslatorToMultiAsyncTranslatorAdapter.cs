/*
 * Adapts a single-item translator to the async multi-item interface by translating every item at
 * once and wrapping the result in an already-resolved promise.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Promises;
using Common.Infrastructure.Server.Translators;

namespace Common.Infrastructure.Server.Repositories.Bonuses
{
	public class TranslatorToMultiAsyncTranslatorAdapter<TProto, TDomain> : IAsyncMultiTranslator<TProto, TDomain>
	{
		private readonly ITranslator<TProto, TDomain> _translator;

		public TranslatorToMultiAsyncTranslatorAdapter(ITranslator<TProto, TDomain> translator)
		{
			_translator = translator;
		}

		public IPromise<TranslatedItemsResult<TDomain>> ToDomain(IEnumerable<TProto> protoObjects)
		{
			// ToArray forces every translation to happen now. If any item throws, the exception
			// escapes this call directly instead of arriving through the promise.
			var domainObjects = protoObjects.Select(_translator.ToDomain).ToArray();
			// Always reports success, because there is no partial-failure path here.
			var result = new TranslatedItemsResult<TDomain>(true, domainObjects);
			return Promise.WithResult(result);
		}
	}
}
