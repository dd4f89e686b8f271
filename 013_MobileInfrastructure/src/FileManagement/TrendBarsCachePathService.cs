/*
 * Returns the "TrendBarsCache" subfolder of the resolved app-data root, creating it if needed, as
 * the cache location for trend bar data.
 */
using Common.Infrastructure.Server.Trendbars;
using Core.Container.Attributes;
using Core.Framework.Extension.FileManagement;
using Mobile.Domain.FileManagement;

namespace Mobile.Infrastructure.FileManagement
{
    [Export(InstanceKind.Single, typeof(ITrendBarsCachePathService))]
    public class TrendBarsCachePathService : ITrendBarsCachePathService
    {
        private readonly IAppDataFolderPathService _appDataFolderPathService;
        private readonly IFileService _fileService;

        public TrendBarsCachePathService(IAppDataFolderPathService appDataFolderPathService, IFileService fileService)
        {
            _appDataFolderPathService = appDataFolderPathService;
            _fileService = fileService;
        }

        public string GetOrCreateTrendBarCacheFolderPath()
        {
            var trendBarsCachePath = _fileService.Combine(_appDataFolderPathService.AppDataFolder, "TrendBarsCache");
            // Ensured on every call before the path is returned.
            _fileService.EnsureDirectoryExists(trendBarsCachePath);
            return trendBarsCachePath;
        }
    }
}
