/*
 * Converts an array of an old proto type into a promise of the new type, and the in parameter
 * allows contravariance.
 */
using Common.Domain.Promises;

namespace Common.Infrastructure.Server.Repositories.Deals.Caching
{
    public interface IBackgroundProtoObjectConverter<in TOldProtoObject, TNewProtoObject>
    {
        IPromise<BackgroundProtoObjectConversionResult<TNewProtoObject>> ConvertTo(TOldProtoObject[] source);
    }
}
