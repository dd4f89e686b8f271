/*
 * Keeps KYC GUI settings in one binary file under the GUI settings folder and holds the last
 * loaded or stored value in SettingsInfo. The constructor builds the file path, creating folders
 * as needed, and then reads the file at once. When the file is missing or unreadable, it falls
 * back to a default with empty settings. Store writes the file first and only then replaces the
 * in-memory value.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.FileManagement;
using Core.Framework.Extension.Serialization;
using Core.GuiSettings.Kyc;
using Common.Infrastructure.Server.PersistingMechanism.Version;
using Common.Domain.Application;

namespace Common.Infrastructure.Server.GuiSettings.Kyc
{
    /// <summary>
    /// Kyc Gui settings storage based on file system.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IKycGuiSettingsStorage))]
    public class KycGuiSettingsStorage : IKycGuiSettingsStorage
    {
        private const string KycGuiSettingsFolder = "Kyc";
        private const string KycGuiSettingsBaseFileName = "KycGuiSettingsInfo";

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(KycGuiSettingsStorage));

        private readonly IBinarySerializer _binarySerializer;

        private readonly IFileService _fileService;

        /// <summary>
        /// Full path: the GUI settings folder, then the Kyc subfolder, then the base file name
        /// passed through the version-related file name provider.
        /// </summary>
        private readonly string _kycGuiSettingsStorePath;

        private readonly IVersionRelatedFileNameProvider _versionRelatedFileNameProvider;

        /// <inheritdoc />
        public KycGuiSettingsStorage(IBinarySerializer binarySerializer, IFileService fileService, IGUISettingsFolderPathService guiSettingsFolderPathService,
            IVersionRelatedFileNameProvider versionRelatedFileNameProvider)
        {
            _binarySerializer = binarySerializer;
            _fileService = fileService;
            _versionRelatedFileNameProvider = versionRelatedFileNameProvider;
            // Order matters: the injected services must be assigned before the path is built, and
            // the path must exist before loading, because both helpers read these fields.
            _kycGuiSettingsStorePath = GetSettingsFilePath(guiSettingsFolderPathService);
            SettingsInfo = LoadSettingsOrDefault();
        }

        /// <inheritdoc />
        public string Version => SettingsInfo.Version;

        /// <inheritdoc />
        public KycGuiSettingsInfo SettingsInfo { get; private set; }

        /// <inheritdoc />
        public async Task Store(KycGuiSettingsInfo settings)
        {
            // If the write throws, SettingsInfo is left unchanged, because the assignment below
            // runs only after the write completes.
            await _fileService.WriteAllBytesAsync(_kycGuiSettingsStorePath, _binarySerializer.Serialize(settings));

            SettingsInfo = settings;
        }

        private KycGuiSettingsInfo LoadSettingsOrDefault()
        {
            if (!_fileService.FileExists(_kycGuiSettingsStorePath))
            {
                return CreateDefaultSettingsInfo();
            }

            try
            {
                byte[] storedData = _fileService.ReadAllBytes(_kycGuiSettingsStorePath);
                return _binarySerializer.Deserialize<KycGuiSettingsInfo>(storedData);
            }
            catch (Exception ex)
            {
                // A file that fails to deserialize is logged at info level and replaced in memory
                // by defaults; the file on disk stays as it is until the next Store.
                _logger.InfoException(ex, $"Cannot deserialize {nameof(KycGuiSettingsInfo)}");
                return CreateDefaultSettingsInfo();
            }
        }

        private string GetSettingsFilePath(IGUISettingsFolderPathService guiSettingsFolderPathService)
        {
            string guiSettingsFolderPath = guiSettingsFolderPathService.GetOrCreateGUISettingsFolder();
            string kycSettingsFolderPath = _fileService.Combine(guiSettingsFolderPath, KycGuiSettingsFolder);
            // The Kyc subfolder is created here, during construction, so later calls to Store
            // write into an existing directory.
            _fileService.EnsureDirectoryExists(kycSettingsFolderPath);

            string kycGuiSettingsFullFileName = _versionRelatedFileNameProvider.WithVersion(KycGuiSettingsBaseFileName);

            return _fileService.Combine(kycSettingsFolderPath, kycGuiSettingsFullFileName);
        }

        private static KycGuiSettingsInfo CreateDefaultSettingsInfo()
        {
            // The default holds a new KycGuiSettings and sets no other values.
            return new KycGuiSettingsInfo
            {
                Settings = new KycGuiSettings()
            };
        }
    }
}
