/*
 * Builds file cache services for one proto item type. It holds the reader, writer, executors, file
 * service, credentials and server parameters, and each Create call pairs them with a new name
 * provider for the requested folder, so caches of the same type can live in different directories.
 */
using Common.Domain.Parameters;
using Common.Domain.Promises;
using Common.Domain.User;
using Common.Infrastructure.Repositories.Caching;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.FileManagement;
using Core.Framework.Extension.Tasks;

namespace Common.Infrastructure.Server.Repositories.Caching
{
    public class FileCacheServiceFactory<TProtoObject> : IFileCacheServiceFactory<TProtoObject>
        where TProtoObject : IStampable<System.DateTime>
    {
        private readonly IBackgroundPromiseExecutor _backgroundPromiseExecutor;
        private readonly ICurrentCredentialsProvider _currentCredentialsProvider;
        private readonly IFileService _fileService;
        private readonly IServerParametersService _serverParametersService;
        private readonly ICacheFileStorageReader<TProtoObject> _storageReader;
        private readonly ICacheFileStorageWriter<TProtoObject> _storageWriter;
        private readonly IBackgroundTaskExecutor _taskExecutor;


        public FileCacheServiceFactory(ICacheFileStorageReader<TProtoObject> storageReader,
            ICacheFileStorageWriter<TProtoObject> storageWriter, IBackgroundTaskExecutor taskExecutor,
            IBackgroundPromiseExecutor backgroundPromiseExecutor, IFileService fileService,
            ICurrentCredentialsProvider currentCredentialsProvider, IServerParametersService serverParametersService)
        {
            _storageReader = storageReader;
            _storageWriter = storageWriter;
            _taskExecutor = taskExecutor;
            _backgroundPromiseExecutor = backgroundPromiseExecutor;
            _fileService = fileService;
            _currentCredentialsProvider = currentCredentialsProvider;
            _serverParametersService = serverParametersService;
        }

        /// <summary>
        /// Each returned service gets its own name provider but shares this factory's task
        /// executor, promise executor, reader, writer and file service with every other service
        /// created here, so Cancel or Dispose on one service acts on the shared task executor.
        /// </summary>
        public IFileCacheService<TProtoObject> Create(string cacheDirectory)
        {
            // The folder is fixed per name provider, while the user and product are read only when
            // a path is requested.
            IFileStorageNameProvider fileStorageNameProvider = new FileStorageNameProvider(_currentCredentialsProvider,
                _serverParametersService, cacheDirectory);
            return new FileCacheService<TProtoObject>(_storageReader, _storageWriter, fileStorageNameProvider, _taskExecutor,
                _backgroundPromiseExecutor, _fileService);
        }
    }
}
