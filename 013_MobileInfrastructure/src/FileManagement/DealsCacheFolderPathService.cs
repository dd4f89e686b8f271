/*
 * Builds paths for the deals cache and the light deals cache as the "DealsCache" and
 * "LightDealsCache" subfolders of the resolved app-data root.
 */
using Common.Domain.Application;
using Core.Container.Attributes;
using Core.Framework.Extension.FileManagement;
using Mobile.Domain.FileManagement;

namespace Mobile.Infrastructure.FileManagement
{
    [Export(InstanceKind.Single, typeof(IDealsCacheFolderPathService))]
    public class DealsCacheFolderPathService : IDealsCacheFolderPathService
    {
        private readonly IAppDataFolderPathService _appDataFolderPathService;
        private readonly IFileService _fileService;

        public DealsCacheFolderPathService(IAppDataFolderPathService appDataFolderPathService, IFileService fileService)
        {
            _appDataFolderPathService = appDataFolderPathService;
            _fileService = fileService;
        }

        /// <summary>
        /// Neither method creates the directory, unlike the GetOrCreate path services, so the
        /// folder may not exist yet when its path is returned.
        /// </summary>
        public string GetDealsCacheFolder() => _fileService.Combine(_appDataFolderPathService.AppDataFolder, "DealsCache");

        public string GetLightDealsCacheFolder() => _fileService.Combine(_appDataFolderPathService.AppDataFolder, "LightDealsCache");
    }
}
