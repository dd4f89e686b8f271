/*
 * Live-account page service that always sends the user to the web sign-up page for the live
 * environment through the injected browser service. Readiness and the creation-allowed check come
 * from the shared base. CreateAccountTabOpensWebPage is fixed to true.
 */
using Mobile.Domain.CId.ELRONEX;
using Common.Domain.GuiSettings;
using Core.GuiSettings.Model.AccountCreation;
using Common.Domain.Account;
using Common.Domain.Application.Configuration;

namespace Mobile.ViewModels.Login.Live.ELRONEX
{
    public sealed class ElronexOpenLiveAccountPageService : OpenLiveAccountPageBase, IOpenLiveAccountPageService
    {
        private readonly IElronexBrowserService _browserService;

        public ElronexOpenLiveAccountPageService(IGuiSettings<CreateLiveAccountSettingsSection> createLiveAccountSettings,
            IElronexBrowserService browserService, IBuildConfiguration buildConfiguration)
            :base(createLiveAccountSettings, buildConfiguration)
        {
            _browserService = browserService;
        }

        public void ShowOpenLiveAccountPage()
        {
            _browserService.ShowCreateAccountPage(EnvironmentType.Live);
        }

		/// <summary>
		/// True whether or not the settings are ready.
		/// </summary>
		public bool CreateAccountTabOpensWebPage => true;
    }
}
