 /*
  * Drives the login page. It holds the email, password and remember-password inputs, and it keeps
  * the login command enabled only while a request can be sent. On login it passes the credentials
  * to the connection manager through the base class's ExecuteRequestAsync. The email is read from
  * and written back to a shared memento, so a value typed here is prefilled in a later instance of
  * the page; the password is kept only in this instance. Edits to either input, and busy-state
  * changes from the base class, re-query the login command. Three side commands open the
  * reset-password page, the demo account page or the live account page.
  */
 using System;
using Common.Domain;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.MaintenanceMode;
using Common.Domain.Promises;
using Common.ViewModels.Localization;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Framework.Extension;
using Mobile.ViewModels.Commands;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Login.Demo;
using Mobile.ViewModels.Login.Live;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Progress;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.CId.Elronex
{
    public class ElronexLoginViewModel : AuthenticationViewModelBase, IPageViewModelWithoutBackStack, IPageViewModelWithoutTradeTabsBelow, ILoginViewModel
    {
        private readonly IConnectionManager _connectionManager;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IMobileThreadSafeField<string> _email;
        private readonly CIdAuthenticationViewModelMemento _memento;
        private readonly IOpenDemoAccountPageService _openDemoAccountPageService;
        private readonly IMobileThreadSafeField<string> _password;
        private readonly IMobileThreadSafeField<bool> _rememberPassword;

        public ElronexLoginViewModel(IConnectionManager connectionManager, IFullScreenProgressService fullScreenProgressService,
            IDialogService dialogService, IFactory<ITroubleshootingClickCommand> troubleshootingClickCommandFactory,
            IOpenDemoAccountPageService openDemoAccountPageService, IOpenLiveAccountPageService openLiveAccountPageService,
            CIdAuthenticationViewModelMemento memento, INavigationService navigationService,
            ICIdApplicationVersionMismatchHandler applicationVersionMismatchHandler, IMaintenanceModeInfoService maintenanceModeInfoService,
            IFactory<ISelectLanguageControlViewModel> selectLanguageControlViewModelFactory, ICurrentCultureService currentCultureService)
            : base(
                ElronexLoginViewModelValidator.Instance, fullScreenProgressService, dialogService, troubleshootingClickCommandFactory, navigationService,
                applicationVersionMismatchHandler, maintenanceModeInfoService, selectLanguageControlViewModelFactory)
        {
            // Asserts that construction runs on the main thread, before any field, command or
            // event subscription is set up.
            ThreadAssert.IsMain();

            _connectionManager = connectionManager;
            _openDemoAccountPageService = openDemoAccountPageService;
            _memento = memento;
            _currentCultureService = currentCultureService;

            // The email starts from the memento and every change goes through OnEmailChanged,
            // which writes it back.
            _email = MobileThreadSafeFields.CreateMutable(this, _memento.EmailOrPellaro, OnEmailChanged);
            // The password has no initial value and is never copied to the memento, so it is not
            // carried over between instances.
            _password = MobileThreadSafeFields.CreateMutable<string>(this, OnPasswordChanged);
            // Remember-password starts switched on.
            _rememberPassword = MobileThreadSafeFields.CreateMutable(this, true);

            // Only the login command gets a can-execute check; the other three commands are
            // created without one.
            LoginCommand = new MobileRelayCommand(Login, CanExecuteRequest);
            ForgotPasswordCommand = new MobileRelayCommand(ForgotPassword);
            CreateDemoAccountCommand = new MobileRelayCommand(CreateDemoAccount);
            CreateLiveAccountCommand = new MobileRelayCommand(openLiveAccountPageService.ShowOpenLiveAccountPage);

            // Kept for the lifetime of the page; Dispose removes this handler.
            _currentCultureService.CurrentCultureChanged += OnCurrentCultureChanged;
        }

        public string Password
        {
            get { return _password.Get(); }
            set { _password.Set(value, () => Password); }
        }

        public bool RememberPassword
        {
            get { return _rememberPassword.Get(); }
            set { _rememberPassword.Set(value, () => RememberPassword); }
        }

        public IMobileCommand LoginCommand { get; }
        public override string AnalyticScreenId => "ElronexLogin";

        public MobileRelayCommand ForgotPasswordCommand { get; }
        public MobileRelayCommand CreateDemoAccountCommand { get; }
        public MobileRelayCommand CreateLiveAccountCommand { get; }

        public string EmailOrPellaro
        {
            get { return _email.Get(); }
            set { _email.Set(value, () => EmailOrPellaro); }
        }

        /// <summary>
        /// CurrentCulture is inherited; raising its change lets bindings reread it after the
        /// language changes.
        /// </summary>
        private void OnCurrentCultureChanged()
        {
            RaisePropertyChanged(() => CurrentCulture);
        }

        private void CreateDemoAccount()
        {
            _openDemoAccountPageService.ShowOpenDemoAccountPage();
        }

        /// <summary>
        /// Copies each edit into the memento at once, so the memento holds the latest email even if
        /// the page is left without logging in. It then re-queries the login command, because the
        /// email is part of CanExecuteRequest.
        /// </summary>
        private void OnEmailChanged(string latestValue)
        {
            _memento.EmailOrPellaro = latestValue;
            LoginCommand.RaiseCanExecuteChanged();
        }

        private void OnPasswordChanged(string latestValue)
        {
            LoginCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// All four conditions must hold. For example, a filled email with an empty password keeps
        /// the command disabled, and so does any running request.
        /// </summary>
        private bool CanExecuteRequest() => !IsBusy && !HasErrors && EmailOrPellaro.HasChars() && Password.HasChars();

        /// <summary>
        /// IsBusy is part of CanExecuteRequest, so the command must be re-queried both when a
        /// request starts and when it ends.
        /// </summary>
        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();
            LoginCommand.RaiseCanExecuteChanged();
        }

        private async void Login()
        {
            // Raises notifications for every property before HasErrors is read, so the check below
            // sees the state that follows those notifications.
            TriggerValidation();

            if (HasErrors)
            {
                return;
            }

            // The email, password and remember flag are read at this moment, after the validation
            // check. The login call is converted to a task for the base class's
            // ExecuteRequestAsync.
            await ExecuteRequestAsync(() => _connectionManager.LoginToCIdWithCredentials(EmailOrPellaro, Password, RememberPassword).AsTaskWithoutException());
        }

        private void ForgotPassword()
        {
            // Carries the current email into the reset page so it does not have to be typed again;
            // an empty or null value is passed on as it is.
            var viewModelParameter = new ElronexResetPasswordViewModelParameter
            {
                Email = EmailOrPellaro
            };
            NavigationService.Push(typeof(ElronexResetPasswordViewModel), viewModelParameter);
        }

        private void TriggerValidation() => RaiseAllPropertiesChanged();

        public override void Dispose()
        {
            // The culture handler is removed first, so no culture change reaches a page that is
            // being torn down. The commands and thread-safe fields are disposed before the base.
            _currentCultureService.CurrentCultureChanged -= OnCurrentCultureChanged;

            LoginCommand.Dispose();
            CreateDemoAccountCommand.Dispose();
            CreateLiveAccountCommand.Dispose();
            ForgotPasswordCommand.Dispose();
            _email.Dispose();
            _password.Dispose();
            _rememberPassword.Dispose();

            base.Dispose();
        }
    }
}
