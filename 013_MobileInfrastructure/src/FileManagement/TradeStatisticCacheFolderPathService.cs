/*
 * Gives the "TradeStatisticCache" subfolder of the app-data root in two forms: as a plain path, or
 * as a path that is created first.
 */
using Common.Domain.Application;
using Core.Container.Attributes;
using Core.Framework.Extension.FileManagement;
using Mobile.Domain.FileManagement;

namespace Mobile.Infrastructure.FileManagement
{
    [Export(InstanceKind.Single, typeof(ITradeStatisticCacheFolderPathService))]
    public class TradeStatisticCacheFolderPathService : ITradeStatisticCacheFolderPathService
    {
        private readonly IAppDataFolderPathService _appDataFolderPathService;
        private readonly IFileService _fileService;

        public TradeStatisticCacheFolderPathService(IAppDataFolderPathService appDataFolderPathService, IFileService fileService)
        {
            _appDataFolderPathService = appDataFolderPathService;
            _fileService = fileService;
        }

        /// <summary>
        /// Path only, with no creation, for callers that just read or check the folder.
        /// </summary>
        public string GetStatisticCacheFolder() => _fileService.Combine(_appDataFolderPathService.AppDataFolder, "TradeStatisticCache");

        /// <summary>
        /// Reuses GetStatisticCacheFolder, so both methods always agree on the same path.
        /// </summary>
        public string GetOrCreateStatisticCacheFolder()
        {
            var statisticCacheFolder = GetStatisticCacheFolder();
            _fileService.EnsureDirectoryExists(statisticCacheFolder);
            return statisticCacheFolder;
        }
    }
}
