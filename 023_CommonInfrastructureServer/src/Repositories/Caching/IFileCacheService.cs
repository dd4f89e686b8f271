/*
 * Offers loading as a promise or as a Task of an array, and adds synchronous Save, Cancel and
 * Clear plus disposal.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Promises;

namespace Common.Infrastructure.Server.Repositories.Caching
{
    public interface IFileCacheService<TProtoObject> : IDisposable
    {
        IPromise<LoadedCachePromiseResult<TProtoObject>> Load();
        Task<TProtoObject[]> LoadAsTask();

        void Save(TProtoObject[] items);

        void Cancel();

        void Clear();
    }
}
