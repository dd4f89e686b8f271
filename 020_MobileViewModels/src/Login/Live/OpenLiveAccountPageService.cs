/*
 * Default live-account page service. A request starts a singular async operation that decides
 * where to send the user. If additional live accounts are not allowed, it opens the
 * featured-broker page. Otherwise the settings choose between pushing the in-app creation form,
 * which also tracks an analytics event, and opening the sign-up URL in an external browser. The
 * operation is disposed before the base cleanup.
 */
using Common.Domain.Analytic;
using Common.Domain.Async;
using Common.Domain.GuiSettings;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.GuiSettings.Model.AccountCreation;
using Mobile.Domain.Analytic.Events;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Browser;
using System;
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Common.Domain.Application.Configuration;

namespace Mobile.ViewModels.Login.Live
{
	public class OpenLiveAccountPageService : OpenLiveAccountPageBase, IOpenLiveAccountPageService
	{
		private readonly IAnalyticService _analyticService;
		private readonly IOpenFeaturedBrokerLiveAccountPageService _openFeaturedBrokerLiveAccountPageService;
		private readonly IBrowserService _browserService;
		private readonly INavigationService _navigationService;
		private readonly ISingularAsyncOperation _showOpenLiveAccountPageOperation;

		public OpenLiveAccountPageService(IGuiSettings<CreateLiveAccountSettingsSection> createLiveAccountSettings,
			INavigationService navigationService,
			IBrowserService browserService,
			IAnalyticService analyticService,
			IBuildConfiguration buildConfiguration,
			IOpenFeaturedBrokerLiveAccountPageService openFeaturedBrokerLiveAccountPageService,
			ISingularAsyncOperationFactory singularAsyncOperationFactory)
			: base(createLiveAccountSettings, buildConfiguration)
		{
			_navigationService = navigationService;
			_browserService = browserService;
			_analyticService = analyticService;
			_openFeaturedBrokerLiveAccountPageService = openFeaturedBrokerLiveAccountPageService;
			_showOpenLiveAccountPageOperation = singularAsyncOperationFactory.Create(ShowOpenLiveAccountPageAsync);
		}
		
		public void ShowOpenLiveAccountPage()
		{
			// Returns at once, because the page work runs inside the singular operation and its
			// outcome is not reported to the caller.
			_showOpenLiveAccountPageOperation.Start(null);
		}

		private async Task ShowOpenLiveAccountPageAsync(IPublicCancellationToken cancellationToken)
		{
			// When additional accounts are disallowed, the user goes to the featured-broker list
			// instead of any creation flow.
			if(!CreateLiveAccountSettings.Section.AllowCreationOfAdditionalLiveAccounts)
			{
				_openFeaturedBrokerLiveAccountPageService.OpenFeaturedBrokerLiveAccountPage();
				return;
			}

			switch (CreateLiveAccountSettings.Section.LiveAccountCreationMethod)
			{
				case AccountCreationMethod.OpenCreateAccountForm:
					_navigationService.Push(typeof(CreateLiveAccountViewModel), null);
					_analyticService.Track(new AccountWindowOpenedAnalyticEvent());
					break;
				case AccountCreationMethod.JumpToWebPage:
					// Waits for the settings to be ready before reading the URL. Cancelling that
					// wait ends the method before the browser opens.
					await CreateLiveAccountSettings.ReadyAsync(cancellationToken);
					string createAccountUrl = CreateLiveAccountSettings.Section.CreateAccountUrl;
					_browserService.OpenExternalBrowser(createAccountUrl);
					break;
				default:
					// Any creation method other than these two throws inside the async operation.
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// False until the settings are ready, so the tab does not claim a web page before the
		/// creation method is known.
		/// </summary>
		public bool CreateAccountTabOpensWebPage => CreateLiveAccountSettings.IsReady && CreateLiveAccountSettings.Section.LiveAccountCreationMethod == AccountCreationMethod.JumpToWebPage;

		public override void Dispose()
		{
			_showOpenLiveAccountPageOperation.Dispose();
			base.Dispose();
		}
	}
}
