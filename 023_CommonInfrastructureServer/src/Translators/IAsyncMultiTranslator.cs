/*
 * Generic contract that translates a sequence of proto objects into domain objects and delivers
 * the batch result through a promise.
 */
using System.Collections.Generic;
using Common.Domain.Promises;

namespace Common.Infrastructure.Server.Translators;

public interface IAsyncMultiTranslator<in TProto, TDomain>
{
    IPromise<TranslatedItemsResult<TDomain>> ToDomain(IEnumerable<TProto> protoObjects);
}
