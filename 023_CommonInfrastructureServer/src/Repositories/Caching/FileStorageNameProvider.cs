/*
 * Derives the cache file path for the current user and product inside a fixed folder, and gives no
 * path while there is no current user.
 */
using System.IO;
using Common.Domain.Parameters;
using Common.Domain.User;

namespace Common.Infrastructure.Server.Repositories.Caching
{
    public class FileStorageNameProvider : IFileStorageNameProvider
    {
        private readonly ICurrentCredentialsProvider _currentCredentialsProvider;
        private readonly IServerParametersService _serverParametersService;

        public FileStorageNameProvider(ICurrentCredentialsProvider currentCredentialsProvider,
            IServerParametersService serverParametersService, string cacheFolder)
        {
            _currentCredentialsProvider = currentCredentialsProvider;
            _serverParametersService = serverParametersService;
            _cacheFolder = cacheFolder;
        }
        

        private bool CanMakeFileName => _currentCredentialsProvider.CurrentUser != null;
        
        private readonly string _cacheFolder;
        public string CacheFolder => _cacheFolder;

        public bool TryGetFilePath(out string filePath)
        {
            filePath = null;
            if (!CanMakeFileName)
            {
                return false;
            }

            var fileName = $"{_currentCredentialsProvider.CurrentUser?.Login}_{_serverParametersService.ProductId}.cache";
            filePath = Path.Combine(_cacheFolder, fileName);
            
            return true;
        }
    }
}
