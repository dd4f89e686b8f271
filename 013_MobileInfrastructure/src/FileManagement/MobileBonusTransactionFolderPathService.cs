/*
 * Supplies the "BonusTransactionsCache" subfolder of the resolved app-data root and ensures it
 * exists before returning it. It keeps no state beyond its two dependencies, so the root is
 * whatever AppDataFolderPathService chose on its first read.
 */
using Common.Infrastructure.Server.Services;
using Core.Container.Attributes;
using Core.Framework.Extension.FileManagement;
using Mobile.Domain.FileManagement;

namespace Mobile.Infrastructure.FileManagement
{
    [Export(InstanceKind.Single, typeof(IBonusTransactionFolderPathService))]
    public class MobileBonusTransactionFolderPathService : IBonusTransactionFolderPathService
    {
        private readonly IAppDataFolderPathService _appDataFolderPathService;
        private readonly IFileService _fileService;

        public MobileBonusTransactionFolderPathService(IAppDataFolderPathService appDataFolderPathService, IFileService fileService)
        {
            _appDataFolderPathService = appDataFolderPathService;
            _fileService = fileService;
        }

        public string GetOrCreateBonusesCacheFolder()
        {
            var bonusTransactionsFolder = _fileService.Combine(_appDataFolderPathService.AppDataFolder, "BonusTransactionsCache");
            // Ensured on each call, so callers can write into the returned folder straight away.
            _fileService.EnsureDirectoryExists(bonusTransactionsFolder);
            return bonusTransactionsFolder;
        }
    }
}
