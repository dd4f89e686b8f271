/*
 * Carries the outcome of a cache load: the item-taking constructor reports success, the
 * parameterless one reports failure with an empty array, so Items is not null on failure.
 */
using Common.Domain.Promises;

namespace Common.Infrastructure.Server.Repositories.Caching
{
    public class LoadedCachePromiseResult<TProtoObject> : PromiseResult
    {
        private readonly TProtoObject[] _emptyObjects = new TProtoObject[0];

        public LoadedCachePromiseResult(TProtoObject[] protoObjects) : base(true)
        {
            Items = protoObjects;
        }

        public LoadedCachePromiseResult() : base(false)
        {
            Items = _emptyObjects;
        }

        public TProtoObject[] Items { get; }
    }
}
