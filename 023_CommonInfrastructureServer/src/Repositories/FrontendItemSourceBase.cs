/*
 * Generic base for sources that load domain objects from stamped proto items, which arrive in
 * date-ranged chunks and are merged with a file cache. LoadAsync asks for the start date and
 * builds a new MergeChunksWithCachePromise from the injected requester, time service, cache,
 * translator and background executor. It returns that promise for the caller to await, and each
 * call creates a separate promise. ClearCacheForCurrentAccount only clears the file cache. The
 * constructor and the public methods assert they run on the main thread.
 */
using System;
using Common.Connection.Chunks;
using Common.Domain.Promises;
using Common.Domain.Time;
using Common.Infrastructure.Server.Repositories.Caching;
using Common.Infrastructure.Server.Translators;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Tasks;
using Core.Framework.Extension.Threading.Asserts;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Server.Repositories
{
    /// <summary>
    /// The proto item must be a class with an Id and a DateTime stamp. The request must be
    /// constructible and rangeable by DateTime. The response must be a chunky list of proto items.
    /// </summary>
    public class FrontendItemSourceBase<TDomainObject, TProtoObject, TProtoListRequest, TProtoListResponse> : IFrontendItemSource<TDomainObject>
        where TProtoObject : class, IId, IStampable<DateTime>
        where TProtoListRequest : IRangeable<DateTime>, new()
        where TProtoListResponse : IChunkyListResponse<TProtoObject>
    {
        private readonly IBackgroundTaskExecutor _backgroundTaskExecutor;
        private readonly IChunkyRequesterBase<TProtoObject, TProtoListRequest, TProtoListResponse, DateTime> _chunkRequester;
        private readonly IFileCacheService<TProtoObject> _fileCacheService;
        private readonly IAsyncMultiTranslator<TProtoObject, TDomainObject> _translator;
        /// <summary>
        /// This field is protected so subclasses can use it, for example when computing the start
        /// date.
        /// </summary>
        protected readonly IObsoleteTimeService TimeService;

        protected FrontendItemSourceBase(IChunkyRequesterBase<TProtoObject, TProtoListRequest, TProtoListResponse, DateTime> chunkRequester,
            IObsoleteTimeService timeService,
            IFileCacheService<TProtoObject> fileCacheService,
            IAsyncMultiTranslator<TProtoObject, TDomainObject> translator,
            IBackgroundTaskExecutor backgroundTaskExecutor)
        {
            ThreadAssert.IsMain();

            _chunkRequester = chunkRequester;
            TimeService = timeService;
            _fileCacheService = fileCacheService;
            _translator = translator;
            _backgroundTaskExecutor = backgroundTaskExecutor;
        }

        public Promise<ValuePromiseResult<TDomainObject[]>> LoadAsync(System.Threading.CancellationToken cancellationToken)
        {
            ThreadAssert.IsMain();

            // The start date is computed on every call, so an override can depend on the current
            // time.
            var startDateForInitialRequest = GetStartDateForInitialRequest();
            var promise = new MergeChunksWithCachePromise<TDomainObject, TProtoObject, TProtoListRequest, TProtoListResponse>(cancellationToken, _chunkRequester, TimeService, _fileCacheService, _translator, _backgroundTaskExecutor, startDateForInitialRequest);

            return promise;
        }

        public void ClearCacheForCurrentAccount()
        {
            ThreadAssert.IsMain();

            _fileCacheService.Clear();
        }

        /// <summary>
        /// Override this to narrow the first request. The default uses the helper's minimum time,
        /// which applies no lower bound.
        /// </summary>
        protected virtual DateTime GetStartDateForInitialRequest()
        {
            return UnixTimeFormatHelper.Min;
        }
    }
}
