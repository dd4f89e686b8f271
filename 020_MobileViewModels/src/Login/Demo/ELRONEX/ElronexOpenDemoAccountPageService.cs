/*
 * Opens demo account creation as a web page through the broker's browser service, passing the demo
 * environment. It ignores any configured creation method and always reports that the
 * create-account tab opens a web page. Whether creation is allowed still comes from the base
 * class's settings check.
 */
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.GuiSettings;
using Core.GuiSettings.Model.AccountCreation;
using Mobile.Domain.CId.ELRONEX;

namespace Mobile.ViewModels.Login.Demo.ELRONEX
{
	public sealed class ElronexOpenDemoAccountPageService : OpenDemoAccountPageServiceBase, IOpenDemoAccountPageService
	{
		readonly IElronexBrowserService _elronexBrowserService;

		public ElronexOpenDemoAccountPageService(IGuiSettings<CreateDemoAccountSettingsSection> createDemoAccountSettingsSection, IElronexBrowserService elronexBrowserService)
			: base(createDemoAccountSettingsSection)
		{
			_elronexBrowserService = elronexBrowserService;
		}

		public bool CreateAccountTabOpensWebPage => true;

		public void ShowOpenDemoAccountPage() => _elronexBrowserService.ShowCreateAccountPage(EnvironmentType.Demo);
	}
}
