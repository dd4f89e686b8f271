/*
 * Reports whether the legacy personal folder already contains a "Settings" directory. It computes
 * the answer on the first read and caches it for the life of the instance.
 * AppDataFolderPathService uses the answer to choose between that legacy folder and the platform
 * app-data directory. Denied access counts as false.
 */
using System;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.FileManagement;
using Mobile.Domain.FileManagement;

namespace Mobile.Infrastructure.FileManagement
{
    public class AlreadyUsedMountableAppDataFolderService : IAlreadyUsedMountableAppDataFolderService
    {
        private const string SettingsDirectoryName = "Settings";
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AlreadyUsedMountableAppDataFolderService));
        private readonly IFileService _fileService;
        private readonly ILegacySpecialFolderPathService _legacySpecialFolderPathService;
        /// <summary>
        /// Nullable so that "not checked yet" (null) stays distinct from a cached false.
        /// </summary>
        private bool? _alreadyUsedMountableAppDataDirectory;

        public AlreadyUsedMountableAppDataFolderService(IFileService fileService, ILegacySpecialFolderPathService legacySpecialFolderPathService)
        {
            _fileService = fileService;
            _legacySpecialFolderPathService = legacySpecialFolderPathService;
        }

        public bool AlreadyUsedMountableAppDataDirectory
        {
            get
            {
                // Only the first read touches the file system. Later reads return the cached
                // answer even if the directory appears or disappears afterwards.
                if (_alreadyUsedMountableAppDataDirectory == null)
                {
                    var alreadyUsedMountableAppDataDirectory = GetAlreadyUsedMountableAppDataDirectory();
                    _alreadyUsedMountableAppDataDirectory = alreadyUsedMountableAppDataDirectory;
                    return alreadyUsedMountableAppDataDirectory;
                }

                return _alreadyUsedMountableAppDataDirectory.Value;
            }
        }

        private bool GetAlreadyUsedMountableAppDataDirectory()
        {
            try
            {
                // The checked path is the personal folder joined with "Settings" through
                // IFileService.Combine.
                var oldAppDataDirectory = _legacySpecialFolderPathService.GetPersonalFolder();
                var oldSettingsDirectory = _fileService.Combine(oldAppDataDirectory, SettingsDirectoryName);
                return _fileService.DirectoryExists(oldSettingsDirectory);
            }
            catch (UnauthorizedAccessException exception)
            {
                _logger.InfoException(exception, "Access to OldAppDataDirectory is denied");
                return false;
            }
        }
    }
}
