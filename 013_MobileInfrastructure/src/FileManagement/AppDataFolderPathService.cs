/*
 * Resolves the root folder under which the other path services build their subfolders. If the
 * legacy personal folder already holds a Settings directory, that legacy folder stays the root;
 * otherwise the platform app-data directory is used.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.FileManagement;
using Mobile.Domain.FileManagement;
using System;

namespace Mobile.Infrastructure.FileManagement
{
    public class AppDataFolderPathService : IAppDataFolderPathService
    {
        private readonly IAlreadyUsedMountableAppDataFolderService _alreadyUsedMountableAppDataFolderService;
        private readonly IAppDataDirectoryProvider _appDataDirectoryProvider;
        private readonly ILegacySpecialFolderPathService _legacySpecialFolderPathService;
        /// <summary>
        /// Null until the first read; after that it holds the chosen root and never changes for
        /// this instance.
        /// </summary>
        private String _appDataFolder;

        public AppDataFolderPathService(ILegacySpecialFolderPathService legacySpecialFolderPathService,
            IAlreadyUsedMountableAppDataFolderService alreadyUsedMountableAppDataFolderService,
            IAppDataDirectoryProvider appDataDirectoryProvider)
        {
            _legacySpecialFolderPathService = legacySpecialFolderPathService;
            _alreadyUsedMountableAppDataFolderService = alreadyUsedMountableAppDataFolderService;
            _appDataDirectoryProvider = appDataDirectoryProvider;
        }

        /// <summary>
        /// The choice is made on the first read only. For example, if the legacy Settings directory
        /// exists then, every later call returns the personal folder, even if the directory is
        /// removed afterwards.
        /// </summary>
        public String AppDataFolder =>
            _appDataFolder ?? (_appDataFolder = _alreadyUsedMountableAppDataFolderService.AlreadyUsedMountableAppDataDirectory
                ? _legacySpecialFolderPathService.GetPersonalFolder()
                : _appDataDirectoryProvider.AppDataDirectory);
    }
}
