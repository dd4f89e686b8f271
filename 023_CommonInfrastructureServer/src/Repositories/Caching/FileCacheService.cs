/*
 * Keeps a per-user file cache of stamped proto items, with the path resolved anew by the name
 * provider on each call. Loading reads on the thread pool and always ends in a
 * LoadedCachePromiseResult, empty and unsuccessful when there is no path, the file is missing or
 * corrupted, or reading fails. Saving sorts a copy by creation stamp and writes it from a
 * background task, logging failures; Clear deletes the file.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Promises;
using Common.Infrastructure.Repositories.Caching;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Collections;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.FileManagement;
using Core.Framework.Extension.Tasks;

namespace Common.Infrastructure.Server.Repositories.Caching
{
    public class FileCacheService<TProtoObject> : IFileCacheService<TProtoObject>
        where TProtoObject : IStampable<DateTime>
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("FileCacheService");
        private readonly IBackgroundPromiseExecutor _backgroundPromiseExecutor;
        private readonly IBackgroundTaskExecutor _backgroundTaskExecutor;
        private readonly ICacheFileStorageReader<TProtoObject> _cacheFileStorageReader;
        private readonly ICacheFileStorageWriter<TProtoObject> _cacheFileStorageWriter;
        private readonly IFileService _fileService;
        private readonly IFileStorageNameProvider _fileStorageNameProvider;


        public FileCacheService(ICacheFileStorageReader<TProtoObject> cacheFileStorageReader,
            ICacheFileStorageWriter<TProtoObject> cacheFileStorageWriter,
            IFileStorageNameProvider fileStorageNameProvider, IBackgroundTaskExecutor backgroundTaskExecutor,
            IBackgroundPromiseExecutor backgroundPromiseExecutor, IFileService fileService)
        {
            _cacheFileStorageReader = cacheFileStorageReader;
            _cacheFileStorageWriter = cacheFileStorageWriter;
            _fileStorageNameProvider = fileStorageNameProvider;
            _backgroundTaskExecutor = backgroundTaskExecutor;
            _backgroundPromiseExecutor = backgroundPromiseExecutor;
            _fileService = fileService;
        }

        /// <summary>
        /// With no path the promise is already complete with an empty failed result; otherwise the
        /// read runs on the thread pool and ConvertResult maps its outcome through OnCacheLoaded or
        /// OnCacheLoadingError.
        /// </summary>
        public IPromise<LoadedCachePromiseResult<TProtoObject>> Load()
        {
            string fileName;
            return _fileStorageNameProvider.TryGetFilePath(out fileName)
                ? _backgroundPromiseExecutor
                    .ExecuteInThreadPool(() => _cacheFileStorageReader.Read(fileName))
                    .ConvertResult(OnCacheLoaded, OnCacheLoadingError)
                : Promise.WithResult(new LoadedCachePromiseResult<TProtoObject>());
        }

        public async Task<TProtoObject[]> LoadAsTask()
        {
            return (await Load().AsTaskWithoutException()).Items;
        }

        public void Save(TProtoObject[] items)
        {
            string fileName;
            // The path is taken before scheduling, so the file written belongs to the user current
            // at the call even if the user changes before the task runs.
            if (_fileStorageNameProvider.TryGetFilePath(out fileName))
            {
                _backgroundTaskExecutor.ScheduleSingleTask(async () =>
                {
                    // Sorting works on a copy, leaving the caller's array in its original order.
                    var sortedItems = items.ToArray();
                    // Items are stored oldest first: stamps 10:05, 10:01, 10:03 are written as
                    // 10:01, 10:03, 10:05.
                    Array.Sort(sortedItems, new RelayComparer<TProtoObject>(
                        (disp1, disp2) => disp1.CreationStamp.CompareTo(disp2.CreationStamp)
                    ));
                    // The cache folder may not exist yet, so it is ensured before the writer is
                    // reached.
                    _fileService.EnsureDirectoryExists(_fileStorageNameProvider.CacheFolder);
                    await _cacheFileStorageWriter.WriteAsync(fileName, sortedItems);
                }, HandleSaveException);
            }
        }

        public void Cancel()
        {
            // Cancels through the injected task executor; when the factory made this service, that
            // executor is the same instance it hands to every service it creates.
            _backgroundTaskExecutor.Cancel();
        }

        public void Clear()
        {
            string fileName;
            if (_fileStorageNameProvider.TryGetFilePath(out fileName))
            {
                _fileService.TryDeleteFile(fileName);
            }
        }

        private static LoadedCachePromiseResult<TProtoObject> OnCacheLoaded(
            BackgroundPromiseResult<CacheFileReadResult<TProtoObject>> result)
        {
            // A missing or corrupted file counts as an empty, unsuccessful load; any other read
            // state is taken as success with the items read.
            return
                result.InnerResult.State == CacheReadResultState.FileNotFound ||
                result.InnerResult.State == CacheReadResultState.FileCorrupted
                    ? new LoadedCachePromiseResult<TProtoObject>()
                    : new LoadedCachePromiseResult<TProtoObject>(result.InnerResult.Items);
        }

        private static LoadedCachePromiseResult<TProtoObject> OnCacheLoadingError(
            BackgroundPromiseResult<CacheFileReadResult<TProtoObject>> result)
        {
            if (result.Exception != null)
            {
                _logger.Warn(result.Exception, "Could not read items cache for current user");
            }
            return new LoadedCachePromiseResult<TProtoObject>();
        }

        private static void HandleSaveException(Exception exception)
        {
            _logger.Warn(exception, "Could not write items cache for current user");
        }

        public void Dispose()
        {
            _backgroundTaskExecutor.Dispose();
        }
    }
}
