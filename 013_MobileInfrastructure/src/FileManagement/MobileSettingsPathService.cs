/*
 * Supplies the "Settings" subfolder of the resolved app-data root and creates it if missing. When
 * the legacy root was chosen, this is the very directory whose existence caused that choice.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.FileManagement;
using Mobile.Domain.FileManagement;
using System;

namespace Mobile.Infrastructure.FileManagement
{
    [Export(InstanceKind.Single, typeof(IMobileSettingsPathService))]
    public class MobileSettingsPathService : IMobileSettingsPathService
    {
        private const String SettingsDirectoryName = "Settings";
        private readonly IAppDataFolderPathService _appDataFolderPathService;
        private readonly IFileService _fileService;

        public MobileSettingsPathService(IAppDataFolderPathService appDataFolderPathService, IFileService fileService)
        {
            _appDataFolderPathService = appDataFolderPathService;
            _fileService = fileService;
        }

        public String GetOrCreateSettingsDirectory() => GetOrCreateDirectory(SettingsDirectoryName);

        /// <summary>
        /// Shared helper that combines the root with a subfolder name and ensures the result
        /// exists. For now it serves only the settings directory.
        /// </summary>
        private String GetOrCreateDirectory(String directoryName)
        {
            var directory = _fileService.Combine(_appDataFolderPathService.AppDataFolder, directoryName);
            _fileService.EnsureDirectoryExists(directory);
            return directory;
        }
    }
}
