/*
 * Loads cached proto objects from a file cache, asks the server for objects created since the last
 * cached one, merges both sets by Id and completes with the translated domain objects. Work starts
 * in the constructor. The cache load leads to the server request, the merge runs on the background
 * executor, and then the result is saved and translated. Every callback first checks IsCompleted
 * and IsCancelled, so a late result after cancellation or completion is dropped. Success, failure
 * and cancellation all cancel the file cache service and the background executor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Common.Connection.Chunks;
using Common.Domain.Promises;
using Common.Domain.Time;
using Common.Infrastructure.Server.Repositories.Caching;
using Common.Infrastructure.Server.Translators;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Implementation.Tasks;
using Core.Framework.Extension.Tasks;

namespace Common.Infrastructure.Server.Repositories
{
    public class MergeChunksWithCachePromise<TDomainObject, TProtoObject, TProtoListRequest, TProtoListResponse> : Promise<ValuePromiseResult<TDomainObject[]>>
        where TProtoObject : class, IId, IStampable<DateTime>
        where TProtoListRequest : IRangeable<DateTime>, new()
        where TProtoListResponse : IChunkyListResponse<TProtoObject>
    {
        private readonly IBackgroundTaskExecutor _backgroundTaskExecutor;
        private readonly CancellationToken _cancellationToken;
        private readonly IChunkyRequesterBase<TProtoObject, TProtoListRequest, TProtoListResponse, DateTime> _chunkRequester;
        private readonly DateTime _defaultStartRequestTime;
        private readonly IFileCacheService<TProtoObject> _fileCacheService;
        private readonly IAsyncMultiTranslator<TProtoObject, TDomainObject> _translator;
        private readonly IObsoleteTimeService _timeService;
        /// <summary>
        /// Set before the server request is sent, and read later by the merge and by the save
        /// check.
        /// </summary>
        private TProtoObject[] _receivedObjectsFromCache;
        private IEnumerable<TProtoObject> _receivedObjectsFromServer;

        public MergeChunksWithCachePromise(CancellationToken cancellationToken, IChunkyRequesterBase<TProtoObject, TProtoListRequest, TProtoListResponse, DateTime> chunkRequester, IObsoleteTimeService timeService,
                                            IFileCacheService<TProtoObject> fileCacheService, IAsyncMultiTranslator<TProtoObject, TDomainObject> translator
                                            , IBackgroundTaskExecutor backgroundTaskExecutor, DateTime defaultStartRequestTime)
            : base(cancellationToken)
        {
            _cancellationToken = cancellationToken;
            _chunkRequester = chunkRequester;
            _timeService = timeService;
            _fileCacheService = fileCacheService;
            _translator = translator;
            _backgroundTaskExecutor = backgroundTaskExecutor;
            _defaultStartRequestTime = defaultStartRequestTime;

            // Starting here means the promise is already running when the caller receives it.
            Load();
        }

        private void Load()
        {
            _fileCacheService.Load().OnCompleted(result => { OnItemsLoadedFromCache(result.Items); });
        }

        private void OnItemsLoadedFromCache(TProtoObject[] cachedObjects)
        {
            if (IsCompleted || IsCancelled)
            {
                return;
            }

            _receivedObjectsFromCache = cachedObjects;

            // The server range starts from the cache contents, so only objects newer than the
            // cache are requested.
            var startRequestDateTime = GetLastCachedObjectCreationStampOrDefaultStartDataTime(cachedObjects);
            var endRequestDateTime = GetEndRequestDateTime();

            // A server failure completes the promise as failed without touching the cache.
            _chunkRequester.RequestItemsAsync(_cancellationToken, startRequestDateTime, endRequestDateTime)
                .OnSuccess(result => OnItemsReceivedFromServer(result.Value))
                .OnFailure(result => RaiseFailed());
        }

        private DateTime GetLastCachedObjectCreationStampOrDefaultStartDataTime(IEnumerable<TProtoObject> cachedObjects)
        {
            // This takes the last element of the cached array, not the largest stamp, so it
            // depends on the order the cache stored.
            var lastCachedObject = cachedObjects.LastOrDefault();

            // An empty cache falls back to the default start time. Otherwise one second is
            // subtracted: a last stamp of 12:00:05 requests from 12:00:04, and the overlap is
            // collapsed by the merge on Id.
            return lastCachedObject == null ? _defaultStartRequestTime : lastCachedObject.CreationStamp.AddSeconds(-1);
        }

        private DateTime GetEndRequestDateTime()
        {
            return _timeService.Future;
        }

        private void OnItemsReceivedFromServer(IEnumerable<TProtoObject> receivedObjects)
        {
            if (IsCompleted || IsCancelled)
            {
                return;
            }
            
            _receivedObjectsFromServer = receivedObjects;

            // The merge runs on the background executor and its result continues into
            // ProcessMergedObjects. Exceptions are handed to the executor's rethrow handler.
            _backgroundTaskExecutor.ScheduleTaskWithContinuation(MergeReceivedObjects, ProcessMergedObjects, BackgroundTaskExecutor.RethrowException);
        }

        private TProtoObject[] MergeReceivedObjects()
        {
            var objectsDictionaryById = new Dictionary<long, TProtoObject>();

            // Server objects come after cached ones, so on a shared Id the server copy wins. Cache
            // {1,2} plus server {2,3} gives three objects, with Id 2 taken from the server.
            foreach (var cachedObject in _receivedObjectsFromCache.Concat(_receivedObjectsFromServer))
            {
                objectsDictionaryById[cachedObject.Id] = cachedObject;
            }

            return objectsDictionaryById.Values.ToArray();
        }

        private void ProcessMergedObjects(TProtoObject[] mergedObjects)
        {
            // Checked again because cancellation can arrive while the merge runs in the
            // background.
            if (IsCompleted || IsCancelled)
            {
                return;
            }

            // The save is started before translation, whatever the translation outcome.
            SaveMergedObjectsToCacheIfAnyChanges(mergedObjects);

            _translator.ToDomain(mergedObjects)
                .OnSuccess(RaiseSucceeded)
                .OnFailure(result => RaiseFailed());
        }

        private void SaveMergedObjectsToCacheIfAnyChanges(TProtoObject[] mergedObjects)
        {
            // Only a change in count triggers a save. A server object that replaces a cached one
            // with the same Id leaves the count unchanged, so no save happens.
            if (mergedObjects.Length != _receivedObjectsFromCache.Length)
            {
                _fileCacheService.Save(mergedObjects);
            }
        }

        private void RaiseSucceeded(TranslatedItemsResult<TDomainObject> result)
        {
            if (IsCompleted || IsCancelled)
            {
                return;
            }
            
            // Pending services are cancelled before completion so that no further callbacks race
            // with the result.
            CancelServicesAndDisposeCancellationRegistration();

            RaiseCompleted(new ValuePromiseResult<TDomainObject[]>(true, result.Items.ToArray()));
        }

        private void RaiseFailed()
        {
            if (IsCompleted || IsCancelled)
            {
                return;
            }
            
            CancelServicesAndDisposeCancellationRegistration();
            RaiseCompleted(ValuePromiseResult.Fail<TDomainObject[]>());
        }

        protected override void OnCancelled()
        {
            // The cancellation uses the same service shutdown as completion, followed by the base
            // cancellation handling.
            CancelServicesAndDisposeCancellationRegistration();

            base.OnCancelled();
        }

        private void CancelServicesAndDisposeCancellationRegistration()
        {
            _fileCacheService.Cancel();
            _backgroundTaskExecutor.Cancel();
        }
    }
}
