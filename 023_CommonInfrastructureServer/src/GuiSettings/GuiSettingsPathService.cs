/*
 * Builds the full file path for each GUI settings section by joining the settings folder with a
 * fixed file name per section. Every property is computed on each read: it asks the folder service
 * for the folder through GetOrCreateGUISettingsFolder and joins it with the section's file name
 * through the file service. No path is cached, so a changed folder shows up on the next read.
 */
using Common.Domain.Application;
using Core.Framework.Extension.FileManagement;
using Core.GuiSettings.Model;

namespace Common.Infrastructure.Server.GuiSettings
{
    public class GuiSettingsPathService : IGuiSettingsPathService
    {
        private readonly IFileService _fileService;
        private readonly IGUISettingsFolderPathService _guiSettingsFolderPathService;

        public GuiSettingsPathService(IGUISettingsFolderPathService guiSettingsFolderPathService, IFileService fileService)
        {
            _fileService = fileService;
            _guiSettingsFolderPathService = guiSettingsFolderPathService;
        }

        /// <summary>
        /// For example, if the folder service returns folder F, this property yields the file
        /// service's combination of F and CreateDemoAccount.bin; every property below follows the
        /// same pattern with its own name.
        /// </summary>
        public string CreateDemoAccount => GetPathForName("CreateDemoAccount.bin");
        public string CreateLiveAccount => GetPathForName("CreateLiveAccount.bin");
        public string Charts => GetPathForName("Charts.bin");
        public string FundsManagement => GetPathForName("FundsManagement.bin");
        public string UserTimeOffset => GetPathForName("UserTimeOffset.bin");
        public string ColorScheme => GetPathForName("ColorScheme.bin");
        public string ApplicationLayout => GetPathForName("ApplicationLayout.bin");
        public string StartupActions => GetPathForName("StartupActions.bin");
        public string CloseAction => GetPathForName("CloseAction.bin");
        public string PELLARO => GetPathForName("PELLARO.bin");
        public string MarketWatch => GetPathForName("MarketWatch.bin");
        public string AdditionalTabInTradeWatch => GetPathForName("AdditionalTabInTradeWatch.bin");
        public string Links => GetPathForName("Links.bin");
        public string Leverages => GetPathForName("Leverages.bin");
        public string DepositCurrencies => GetPathForName("DepositCurrencies.bin");
        public string LiveDepositCurrencies => GetPathForName("LiveDepositCurrencies.bin");
        public string DemoDepositCurrencies => GetPathForName("DemoDepositCurrencies.bin");
        public string Language => GetPathForName("Language.bin");
        public string ProfileManagement => GetPathForName("ProfileManagement.bin");
        public string ChangePassword => GetPathForName("ChangePassword.bin");
        /// <summary>
        /// Info gets a file of its own next to the section files.
        /// </summary>
        public string Info => GetPathForName("Info.bin");
        public string Partners => GetPathForName("Partners.bin");
        public string ChangingAccountProperties => GetPathForName("ChangingAccountProperties.bin");
        public string Jurisdiction => GetPathForName("Jurisdiction.bin");
        public string PopularMarketsPerCountry => GetPathForName("PopularMarketsPerCountry.bin");
        public string ContactInformation => GetPathForName("ContactInformation.bin");

        /// <summary>
        /// The joining itself is left to IFileService.Combine, and the folder call is repeated for
        /// each property read.
        /// </summary>
        private string GetPathForName(string fileName)
        {
            return _fileService.Combine(_guiSettingsFolderPathService.GetOrCreateGUISettingsFolder(), fileName);
        }
    }
}
