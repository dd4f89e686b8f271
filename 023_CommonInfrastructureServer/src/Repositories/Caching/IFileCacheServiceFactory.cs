/*
 * Creates a file cache for a directory, and the constraint requires items that are stampable with
 * a DateTime.
 */
using Core.Framework.Extension.Connection;

namespace Common.Infrastructure.Server.Repositories.Caching
{
    public interface IFileCacheServiceFactory<TProtoObject> where TProtoObject : IStampable<System.DateTime>
    {
        IFileCacheService<TProtoObject> Create(string cacheDirectory);
    }
}
