/*
 * Picks the first authentication screen and opens it by setting the navigation back stack to a
 * login or sign-up view model. TryShowStartupScreen does nothing and returns false when saved auth
 * tokens exist. Otherwise it opens login for IsElronexBroker builds, or for users whose memento
 * records an earlier login, and sign-up for everyone else, then returns true. The concrete view
 * model types come from the screen types provider.
 */
using System;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Configuration.Elronex;
using Common.Domain.CId.Authentication;
using Common.Infrastructure.Server.Connection.CId;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Domain.CId;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.CId.Solsato;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Navigation;

namespace Mobile.Infrastructure.Connection {
	[Export(InstanceKind.Single, typeof(ILoginScreenService))]
	public class LoginScreenService : ILoginScreenService {

		private readonly IBuildConfiguration _buildConfiguration;
		private readonly Lazy<CIdAuthenticationViewModelMemento> _cIdAuthenticationViewModelMemento;
		private readonly ICIdLoginPersistenceManager _cIdLoginPersistenceManager;
		private readonly ILoginScreenTypesProvider _loginScreenTypesProvider;
		private readonly INavigationService _navigationService;
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(LoginScreenService));

		public LoginScreenService(IBuildConfiguration buildConfiguration, INavigationService navigationService, Lazy<CIdAuthenticationViewModelMemento> cIdAuthenticationViewModelMemento,
			ICIdLoginPersistenceManager cIdLoginPersistenceManager, ILoginScreenTypesProvider loginScreenTypesProvider) {
			_buildConfiguration = buildConfiguration;
			_navigationService = navigationService;
			_cIdAuthenticationViewModelMemento = cIdAuthenticationViewModelMemento;
			_cIdLoginPersistenceManager = cIdLoginPersistenceManager;
			_loginScreenTypesProvider = loginScreenTypesProvider;
		}
		
		public void ShowLogInScreen() {
			_logger.Info("ShowLogInScreen");
			// Passing true marks this as the login view. The flag only has an effect when the
			// provider's type is the Solsato view model.
			NavigateTo(_loginScreenTypesProvider.LoginViewModelType, true);
		}

		public void ShowSignUpScreen() {
			_logger.Info("ShowSignUpScreen");
			NavigateTo(_loginScreenTypesProvider.SignUpViewModelType, false);
		}

		public bool TryShowStartupScreen() {
			// When saved tokens exist, no screen is opened here, and false tells the caller that
			// nothing was shown.
			if (_cIdLoginPersistenceManager.TryGetAuthTokens(out _, out _)) {
				return false;
			}
			
			_logger.Info("TryShowStartupScreen");

			// Elronex builds always get the login screen. The lazy memento is only created when
			// that check is false.
			if (_buildConfiguration.IsElronexBroker || _cIdAuthenticationViewModelMemento.Value.WasLoggedIn) {
				ShowLogInScreen();
			} else {
				ShowSignUpScreen();
			}
			
			return true;
		}

		private void NavigateTo(Type viewModelType, bool isLoginView) {
			_navigationService.SetBackStack(viewModelType, CreateParameterIfNeeded(viewModelType, isLoginView));
		}

		/// <summary>
		/// For example, ShowSignUpScreen with the Solsato type passes parameters with
		/// IsLoginViewShouldBeOpened set to false. With any other type, the view model gets no
		/// parameter.
		/// </summary>
		private static object CreateParameterIfNeeded(Type viewModelType, bool isLoginView) {
			// Only the Solsato view model takes a parameter telling it login or sign-up. Every
			// other type gets null.
			return viewModelType == typeof(SolsatoAuthenticationViewModel)
				? new SolsatoAuthenticationViewModelParameters {
					IsLoginViewShouldBeOpened = isLoginView
				}
				: null;
		}
	}
}
