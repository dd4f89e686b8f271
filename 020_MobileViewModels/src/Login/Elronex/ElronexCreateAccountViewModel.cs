/*
 * Drives a screen that offers demo and live account creation and shows the signed-in identity.
 * Each command calls its page service, using that service's allowed flag as the can-execute check.
 * The identity line is a calculated field, recomputed when the main connection logs in, signs out
 * or updates the profile. When the server connection authenticates, the back stack is set to the
 * trade app screen. Dispose disposes both commands and removes the four handlers subscribed in the
 * constructor.
 */
using Common.Domain.Analytic;
using Common.Domain.Application.Configuration;
using Common.Domain.Connection;
using Common.ViewModels;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Core.GuiSettings.Model;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Login.Demo;
using Mobile.ViewModels.Login.Live;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Login.Elronex
{
	public class ElronexCreateAccountViewModel : TabOrScreenViewModel, IElronexCreateAccountViewModel
	{
		readonly IBuildConfiguration _buildConfiguration;
		readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
		readonly ICalculatedField<string> _idString;
		readonly INavigationService _navigationService;
		readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;

		public ElronexCreateAccountViewModel(IBuildConfiguration buildConfiguration,
										 ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
										 IOpenDemoAccountPageService openDemoAccountPageService,
										 IOpenLiveAccountPageService openLiveAccountPageService,
										 IServerConnectionStatusProvider serverConnectionStatusProvider,
										 INavigationService navigationService)
		{
			_buildConfiguration = buildConfiguration;
			_cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
			_serverConnectionStatusProvider = serverConnectionStatusProvider;
			_navigationService = navigationService;

			// The can-execute lambdas read the allowed flags each time they are queried, rather
			// than capturing them once.
			DemoAccountPageCommand = new MobileRelayCommand(openDemoAccountPageService.ShowOpenDemoAccountPage, () => openDemoAccountPageService.IsDemoAccountCreationAllowed);
			LiveAccountPageCommand = new MobileRelayCommand(openLiveAccountPageService.ShowOpenLiveAccountPage, () => openLiveAccountPageService.IsLiveAccountCreationAllowed);

			_idString = CalculatedFields.CreateCalculatedField(this, nameof(IdString), CalculateIdString);

			_serverConnectionStatusProvider.Authenticated += OnServerConnectionAuthenticated;
			_cIdMainConnectionStatusProvider.LoggedIn += OnCIdMainConnectionStatusProviderLoggedIn;
			_cIdMainConnectionStatusProvider.SignedOut += OnCIdMainConnectionStatusProviderSignedOut;
			_cIdMainConnectionStatusProvider.ProfileUpdated += OnCIdMainConnectionStatusProviderProfileUpdated;

			// Computed once here so that a user who is already logged in appears without waiting
			// for an event.
			_idString.Refresh();
		}

		public IMobileCommand DemoAccountPageCommand { get; }
		public IMobileCommand LiveAccountPageCommand { get; }


		public string IdString => _idString.Value;

		public string AnalyticScreenId => "ElronexCreateAccount";

		public string Title => string.Empty;

		/// <summary>
		/// The event arguments are not used. Authentication alone moves navigation to the trade app
		/// with default parameters.
		/// </summary>
		void OnServerConnectionAuthenticated(AuthenticatedArgs authenticatedArgs) => _navigationService.SetBackStack(typeof(TradeAppViewModel), new TradeAppViewModelParameters());

		void OnCIdMainConnectionStatusProviderLoggedIn(CIdLoggedInEventArgs cIdLoggedInEventArgs) => _idString.Refresh();

		void OnCIdMainConnectionStatusProviderSignedOut() => _idString.Refresh();

		void OnCIdMainConnectionStatusProviderProfileUpdated() => _idString.Refresh();

		/// <summary>
		/// Writes the configured ID name, a colon and the logged-in user's email, such as
		/// "{IdName}: {email}". When no user is logged in, it returns empty text.
		/// </summary>
		string CalculateIdString()
		{
			return _cIdMainConnectionStatusProvider.LoggedInUser != null ? $"{_buildConfiguration.CTraderIdName}: {_cIdMainConnectionStatusProvider.LoggedInUser.Email}" : string.Empty;
		}

		/// <summary>
		/// Removing the handlers stops the providers from calling into this view model after
		/// disposal. Otherwise their subscriptions would keep it reachable.
		/// </summary>
		public void Dispose()
		{
			DemoAccountPageCommand.Dispose();
			LiveAccountPageCommand.Dispose();

			_serverConnectionStatusProvider.Authenticated -= OnServerConnectionAuthenticated;
			_cIdMainConnectionStatusProvider.LoggedIn -= OnCIdMainConnectionStatusProviderLoggedIn;
			_cIdMainConnectionStatusProvider.SignedOut -= OnCIdMainConnectionStatusProviderSignedOut;
			_cIdMainConnectionStatusProvider.ProfileUpdated -= OnCIdMainConnectionStatusProviderProfileUpdated;
		}
	}
}
