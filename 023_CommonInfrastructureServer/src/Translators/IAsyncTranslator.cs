/*
 * Single-item counterpart that translates one proto object into a promised TranslatedItemResult.
 */
using Common.Domain.Promises;

namespace Common.Infrastructure.Server.Translators;

public interface IAsyncTranslator<in TProto, TDomain>
{
    IPromise<TranslatedItemResult<TDomain>> ToDomain(TProto proto);
}
