/*
 * Returns the "GUISettings" subfolder of the resolved app-data root and makes sure it exists
 * before handing it out.
 */
using Common.Domain.Application;
using Core.Framework.Extension.FileManagement;
using Mobile.Domain.FileManagement;

namespace Mobile.Infrastructure.FileManagement
{
    public class GUISettingsFolderPathService : IGUISettingsFolderPathService
    {
        private readonly IAppDataFolderPathService _appDataFolderPathService;
        private readonly IFileService _fileService;

        public GUISettingsFolderPathService(IAppDataFolderPathService appDataFolderPathService, IFileService fileService)
        {
            _appDataFolderPathService = appDataFolderPathService;
            _fileService = fileService;
        }

        public string GetOrCreateGUISettingsFolder()
        {
            var settingsFolder = _fileService.Combine(_appDataFolderPathService.AppDataFolder, "GUISettings");
            // The existence check runs on every call, not once, so each returned path has been
            // ensured at the time of that call.
            _fileService.EnsureDirectoryExists(settingsFolder);
            return settingsFolder;
        }
    }
}
