/*
 * Opens demo account creation in whatever way the settings section configures. For in-app creation
 * it pushes the demo account page. For web creation it opens the configured URL in an external
 * browser.
 */
using System;
using Common.Domain.Analytic;
using Common.Domain.Application.Ready;
using Common.Domain.GuiSettings;
using Core.GuiSettings.Model.AccountCreation;
using Mobile.Domain.Analytic.Events;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Browser;

namespace Mobile.ViewModels.Login.Demo
{
	public sealed class OpenDemoAccountPageService : OpenDemoAccountPageServiceBase, IOpenDemoAccountPageService
	{
		readonly IAnalyticService _analyticService;
		readonly IBrowserService _browserService;
		readonly INavigationService _navigationService;

		public OpenDemoAccountPageService(IGuiSettings<CreateDemoAccountSettingsSection> createDemoAccountSettings,
										  IBrowserService browserService,
										  INavigationService navigationService,
										  IAnalyticService analyticService)
			: base(createDemoAccountSettings)
		{
			_browserService = browserService;
			_navigationService = navigationService;
			_analyticService = analyticService;
		}

		public void ShowOpenDemoAccountPage()
		{
			AccountCreationMethod createMethod = CreateDemoAccountSettings.Section.DemoAccountCreationMethod;
			// Only InApp and Web are handled. Any other creation method throws
			// ArgumentOutOfRangeException.
			switch (createMethod)
			{
				case AccountCreationMethod.InApp:
					_navigationService.Push(typeof(CreateDemoAccountViewModel));
					// Only the in-app path records an analytics event. The web path tracks
					// nothing.
					_analyticService.Track(new AccountWindowOpenedAnalyticEvent());
					break;
				case AccountCreationMethod.Web:
					_browserService.OpenExternalBrowser(CreateDemoAccountSettings.Section.CreateAccountUrl);
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// False while the settings are not ready, because the section is read only after IsReady
		/// is true. When the settings are ready and Web is configured, it returns true.
		/// </summary>
		public bool CreateAccountTabOpensWebPage => CreateDemoAccountSettings.IsReady && CreateDemoAccountSettings.Section.DemoAccountCreationMethod == AccountCreationMethod.Web;
	}
}
