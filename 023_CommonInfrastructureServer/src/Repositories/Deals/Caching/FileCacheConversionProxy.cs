/*
 * Serves a new-format file cache and migrates an old-format cache into it on load. Load reads the
 * old cache first. If that succeeds, its items are converted in the background and saved to the
 * new cache, the old cache is cleared, and the converted items complete the promise. If the old
 * load fails, the new cache is loaded directly and its result is passed through. Save, Cancel and
 * Clear act only on the new cache.
 */
namespace Common.Infrastructure.Server.Repositories.Deals.Caching
{
    using System.Threading.Tasks;

    using Common.Domain.Promises;
    using Common.Infrastructure.Server.Repositories.Caching;

    using Core.Framework.Extension.Connection;

    public class FileCacheConversionProxy<TOldProtoObject, TNewProtoObject> : IFileCacheService<TNewProtoObject>
        where TOldProtoObject : IStampable<System.DateTime>
        where TNewProtoObject : IStampable<System.DateTime>
    {
        private readonly IFileCacheService<TNewProtoObject> _newFileCacheService;
        private readonly IFileCacheService<TOldProtoObject> _oldFileCacheService;
        private readonly IBackgroundProtoObjectConverter<TOldProtoObject, TNewProtoObject> _protoObjectConverter;

        public FileCacheConversionProxy(
            string oldCacheDirectory,
            string newCacheDirectory,
            IFileCacheServiceFactory<TOldProtoObject> oldCacheService,
            IFileCacheServiceFactory<TNewProtoObject> newCacheService,
            IBackgroundProtoObjectConverter<TOldProtoObject, TNewProtoObject> protoObjectConverter)
        {
            _protoObjectConverter = protoObjectConverter;
            _oldFileCacheService = oldCacheService.Create(oldCacheDirectory);
            _newFileCacheService = newCacheService.Create(newCacheDirectory);
        }

        public IPromise<LoadedCachePromiseResult<TNewProtoObject>> Load()
        {
            var promise = new Promise<LoadedCachePromiseResult<TNewProtoObject>>();
            _oldFileCacheService.Load()
                .OnSuccess(result => OnOldCacheLoaded(promise, result))
                .OnFailure(result => OnOldCacheLoadingFailed(promise));
            return promise;
        }

        public async Task<TNewProtoObject[]> LoadAsTask()
        {
            var result = await Load().AsTaskWithoutException();
            return result.Items;
        }

        public void Save(TNewProtoObject[] items)
        {
            _newFileCacheService.Save(items);
        }

        public void Cancel()
        {
            _newFileCacheService.Cancel();
        }

        public void Clear()
        {
            _newFileCacheService.Clear();
        }

        private void OnOldCacheLoadingFailed(Promise<LoadedCachePromiseResult<TNewProtoObject>> promise)
        {
            // A failed old load is treated as nothing to migrate, and the new cache's own load
            // result, success or failure, completes the caller's promise.
            _newFileCacheService.Load().OnCompleted(promise.RaiseCompleted);
        }

        private void OnOldCacheLoaded(
            Promise<LoadedCachePromiseResult<TNewProtoObject>> promise,
            LoadedCachePromiseResult<TOldProtoObject> result)
        {
            // The converter completes with an empty item list even when conversion fails, so this
            // continuation runs on both outcomes.
            _protoObjectConverter.ConvertTo(result.Items).OnCompleted(
                converterResult => OnNewCacheConverted(promise, converterResult));
        }

        private void OnNewCacheConverted(
            Promise<LoadedCachePromiseResult<TNewProtoObject>> promise,
            BackgroundProtoObjectConversionResult<TNewProtoObject> converterResult)
        {
            // Save is called before the old cache is cleared, so the old data is dropped only
            // after its replacement has been handed to the new cache. With an empty conversion
            // result, the new cache is saved empty and the old cache is still cleared.
            _newFileCacheService.Save(converterResult.Items);
            _oldFileCacheService.Clear();
            promise.RaiseCompleted(new LoadedCachePromiseResult<TNewProtoObject>(converterResult.Items));
        }

        public void Dispose()
        {
            _oldFileCacheService.Dispose();
            _newFileCacheService.Dispose();
        }
    }
}
