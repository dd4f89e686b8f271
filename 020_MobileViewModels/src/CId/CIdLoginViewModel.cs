/*
 * Drives the email login page. It keeps the address or ID and the password, checks them with the
 * injected validator on the login click, and sends them through the base request helper with the
 * keep-me-logged-in choice. The address starts from the memento that the sign-up page writes, and
 * it is written back on every edit. The login command is re-evaluated on each edit and on each
 * busy-state change. Other commands hand forgot-password to its dialog service and switching to
 * sign-up to the login screen service. Analytics record the page opening and each sign-in click.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.MaintenanceMode;
using Common.Domain.Promises;
using Common.ViewModels.Localization;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Core.GuiSettings;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.CId;
using Mobile.Domain.CId.Configurations;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Progress;
using Mobile.ViewModels.Threading;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.CId
{
    [Export(InstanceKind.PerDependency, typeof(CIdLoginViewModel))]
    public class CIdLoginViewModel : CIdAuthenticationViewModelBase, ILoginViewModel, IPageViewModelWithoutBackStack
    {
        /// <summary>
        /// This field is backed by the memento, so an address typed on the sign-up page appears
        /// here.
        /// </summary>
        private readonly IMobileThreadSafeField<string> _emailOrPellaro;
        private readonly IForgotPasswordDialogService _forgotPasswordDialogService;
        private readonly ILoginScreenService _loginScreenService;
        private readonly CIdAuthenticationViewModelMemento _memento;
        private readonly IMobileThreadSafeField<string> _password;

        public CIdLoginViewModel(IBuildConfiguration buildConfiguration, IConnectionManager connectionManager, IFullScreenProgressService fullScreenProgressService,
            IDialogService dialogService, IBrowserService browserService, ICIdUrlService cIdUrlService,
            IFactory<ITroubleshootingClickCommand> troubleshootingClickCommandFactory, CIdAuthenticationViewModelMemento memento, CIdLoginViewModelValidator validator,
            IThirdPartyAuthenticationService thirdPartyAuthenticationService, INavigationService navigationService, ICIdApplicationVersionMismatchHandler applicationVersionMismatchHandler, IMaintenanceModeInfoService maintenanceModeInfoService,
            ILoginScreenService loginScreenService, Lazy<IAnalyticService> lazyAnalyticService, IFactory<ISelectLanguageControlViewModel> selectLanguageControlViewModelFactory,
            ICurrentCultureService currentCultureService, IMainThreadDispatcher mainThreadDispatcher, IPlatformKindProvider platformKindProvider, IForgotPasswordDialogService forgotPasswordDialogService)
            : base(validator, dialogService, fullScreenProgressService, connectionManager, troubleshootingClickCommandFactory, memento, thirdPartyAuthenticationService, navigationService, applicationVersionMismatchHandler, maintenanceModeInfoService, selectLanguageControlViewModelFactory, buildConfiguration, currentCultureService, lazyAnalyticService, mainThreadDispatcher, platformKindProvider)
        {
            // The constructor must run on the main thread.
            ThreadAssert.IsMain();
            _memento = memento;
            _loginScreenService = loginScreenService;
            _forgotPasswordDialogService = forgotPasswordDialogService;

            ProductName = buildConfiguration.ProductName;
            // The start value is read from the memento once. After that, the change callback only
            // pushes edits out.
            _emailOrPellaro = MobileThreadSafeFields.CreateMutable<string>(this, _memento.EmailOrPellaro, OnEmailOrPellaroChanged);
            _password = MobileThreadSafeFields.CreateMutable<string>(this, OnPasswordChanged);
            LoginCommand = new MobileRelayCommand(Login, CanExecuteLogin);
            ShowHubCreateAccountViewCommand = new MobileRelayCommand(CreateAccount);
            // This is an async command, so the reset-password dialog call is awaited.
            ForgotPasswordCommand = new AsyncMobileRelayCommand(ForgotPassword);
        }

        public string Password
        {
            get => _password.Get();
            set => _password.Set(value, nameof(Password));
        }

        public IMobileCommand LoginCommand { get; }

        public IMobileCommand ShowHubCreateAccountViewCommand { get; }

        public string ProductName { get; }

        public override string AnalyticScreenId => "Login";

        public IAsyncMobileRelayCommand ForgotPasswordCommand { get; }

        public string EmailOrPellaro
        {
            get => _emailOrPellaro.Get();
            set => _emailOrPellaro.Set(value, nameof(EmailOrPellaro));
        }

        /// <summary>
        /// Passes the current address, which may be empty, so the dialog can start from it.
        /// </summary>
        private async Task ForgotPassword()
        {
            await _forgotPasswordDialogService.ResetPasswordAsync(EmailOrPellaro);
        }

        public override async void TrackOpenedEvent()
        {
            // The event waits for the analytics service to finish initialising. Because the method
            // is async void, the caller returns before the event is sent.
            await LazyAnalyticService.Value.Initialization;
            LazyAnalyticService.Value.Track(new LoginOpenedAnalyticEvent(GetMobileInputShownEventValue()));
        }

        private void OnEmailOrPellaroChanged(string latestValue)
        {
            // Every edit goes to the memento so the sign-up page and later login instances see the
            // newest address.
            _memento.EmailOrPellaro = latestValue;
            LoginCommand.RaiseCanExecuteChanged();
        }

        private void OnPasswordChanged()
        {
            LoginCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Only the busy state gates the command; the contents are checked on click.
        /// </summary>
        private bool CanExecuteLogin()
        {
            return !IsBusy;
        }

        /// <summary>
        /// CanExecuteLogin depends on IsBusy, so the command is re-evaluated each time the busy
        /// state flips. It disables during a request and enables after.
        /// </summary>
        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();
            LoginCommand.RaiseCanExecuteChanged();
        }

        private async void Login()
        {
            // RefreshErrors re-runs the validator. An empty address or a password under five
            // characters stops here, before tracking or sending.
            RefreshErrors();

            if (HasErrors)
                return;

            LazyAnalyticService.Value.Track(new SignInClickedAnalyticEvent(CIdAccountRegistrationMethod.Email, GetMobileInputShownEventValue()));

            // The third argument carries the keep-me-logged-in choice held by the base class.
            await this.ExecuteRequestAsync(() => ConnectionManager.LoginToCIdWithCredentials(EmailOrPellaro, Password, IsKeepMeLoggedInSelected).AsTaskWithoutException());
        }

        /// <summary>
        /// This method is virtual so a derived page can open sign-up another way; here the login
        /// screen service shows it.
        /// </summary>
        protected virtual void CreateAccount()
        {
            _loginScreenService.ShowSignUpScreen();
        }

        /// <summary>
        /// The provider hooks here only record the click, with the provider as the method.
        /// </summary>
        protected override void OnLoginWithFacebookClicked()
        {
            LazyAnalyticService.Value.Track(new SignInClickedAnalyticEvent(CIdAccountRegistrationMethod.Facebook, GetMobileInputShownEventValue()));
        }

        protected override void OnLoginWithGoogleClicked()
        {
            LazyAnalyticService.Value.Track(new SignInClickedAnalyticEvent(CIdAccountRegistrationMethod.Google, GetMobileInputShownEventValue()));
        }

        protected override void OnLoginWithAppleSignInClicked()
        {
            LazyAnalyticService.Value.Track(new SignInClickedAnalyticEvent(CIdAccountRegistrationMethod.Apple, GetMobileInputShownEventValue()));
        }

        protected override async Task OnResetPasswordClicked()
        {
            await _forgotPasswordDialogService.ResetPasswordAsync(EmailOrPellaro);
        }

        /// <summary>
        /// The three commands and both fields are released before base.Dispose.
        /// </summary>
        public override void Dispose()
        {
            LoginCommand.Dispose();
            ShowHubCreateAccountViewCommand.Dispose();
            ForgotPasswordCommand.Dispose();
            _emailOrPellaro.Dispose();
            _password.Dispose();
            base.Dispose();
        }
    }
}
