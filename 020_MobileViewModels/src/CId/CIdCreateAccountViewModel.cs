/*
 * Drives the email sign-up page. It holds the email and password the user types, checks them with
 * the validator passed to the base class, and on SignUpCommand sends them to the connection
 * manager through the base class's request helper. Each edit of either field re-evaluates whether
 * the command can run. Each email edit is also copied into the memento that the login page reads,
 * so the typed address carries over when the user switches pages. Analytics events record the page
 * opening, with a first-opening flag, and each sign-up click by method.
 */
using System;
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
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Core.GuiSettings;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.CId;
using Mobile.Domain.CId.Configurations;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Progress;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.CId
{
    [Export(InstanceKind.PerDependency, typeof(CIdCreateAccountViewModel))]
    public class CIdCreateAccountViewModel : CIdAuthenticationViewModelBase, IPageViewModelWithoutBackStack
    {
        /// <summary>
        /// The login page takes the same memento type and seeds its address from it, so this page
        /// writes the email here on every edit.
        /// </summary>
        private readonly CIdAuthenticationViewModelMemento _memento;
        private readonly ICurrentRegistrationMethodService _currentRegistrationMethodService;
        /// <summary>
        /// The email callback also updates the memento; the password callback only refreshes the
        /// sign-up command.
        /// </summary>
        private readonly IMobileThreadSafeField<string> _emailOrCTraderId;
        private readonly IMobileThreadSafeField<string> _password;
        /// <summary>
        /// True only if the persisted flag was set when this instance was built; it is cleared
        /// after the first opened event is tracked.
        /// </summary>
        private bool _isFirstOpening;

        public CIdCreateAccountViewModel(IFactory<ICIdCreateAccountViewModelValidator> createAccountViewModelValidatorFactory, IRegistrationScreenOpenedPersistService registrationScreenOpenedPersistService, IConnectionManager connectionManager, IFullScreenProgressService fullScreenProgressService,
            IDialogService dialogService, IBrowserService browserService, ICIdUrlService cIdUrlService, IFactory<ITroubleshootingClickCommand> troubleshootingClickCommandFactory, CIdAuthenticationViewModelMemento memento, IThirdPartyAuthenticationService thirdPartyAuthenticationService,
            ICIdApplicationVersionMismatchHandler applicationVersionMismatchHandler, INavigationService navigationService, IMaintenanceModeInfoService maintenanceModeInfoService, ICurrentRegistrationMethodService currentRegistrationMethodService, Lazy<IAnalyticService> lazyAnalyticService, 
            IMainThreadDispatcher mainThreadDispatcher, IFactory<ISelectLanguageControlViewModel> selectLanguageControlViewModelFactory, IBuildConfiguration buildConfiguration, ICurrentCultureService currentCultureService, IPlatformKindProvider platformKindProvider)
            : base(createAccountViewModelValidatorFactory.Create(), dialogService, fullScreenProgressService, connectionManager, troubleshootingClickCommandFactory, memento, thirdPartyAuthenticationService, navigationService, applicationVersionMismatchHandler, maintenanceModeInfoService, selectLanguageControlViewModelFactory, buildConfiguration, currentCultureService, lazyAnalyticService, mainThreadDispatcher, platformKindProvider)
        {
            // The constructor must run on the main thread.
            ThreadAssert.IsMain();
            _memento = memento;
            _currentRegistrationMethodService = currentRegistrationMethodService;
            _emailOrCTraderId = MobileThreadSafeFields.CreateMutable<string>(this, OnEmailChanged);
            _password = MobileThreadSafeFields.CreateMutable<string>(this, OnEditablePropertyChanged);
            IsPrivacyPolicyTextVisible = buildConfiguration.IsSolsatoBroker;
            ProductName = buildConfiguration.ProductName;

            ShowHubLogInViewCommand = new MobileRelayCommand(ShowLogInView);
            SignUpCommand = new MobileRelayCommand(SignUp, CanExecuteSignUp);

            // The persisted flag is read once and cleared at once, so a true value lives only in
            // this instance's field.
            _isFirstOpening = registrationScreenOpenedPersistService.IsFirstOpening;
            registrationScreenOpenedPersistService.IsFirstOpening = false;
        }

        public string ProductName { get; }

        public IMobileCommand ShowHubLogInViewCommand { get; }

        public IMobileCommand SignUpCommand { get; }

        public string EmailOrCTraderId
        {
            get => _emailOrCTraderId.Get();
            set => _emailOrCTraderId.Set(value, nameof(EmailOrCTraderId));
        }

        public string Password
        {
            get => _password.Get();
            set => _password.Set(value, nameof(Password));
        }

        public override string AnalyticScreenId => "SignUp";

        public bool IsPrivacyPolicyTextVisible { get; }

        public override void TrackOpenedEvent()
        {
            // Example: the first page opening sends true. A later call on the same instance sends
            // false, because the field is reset just below.
            LazyAnalyticService.Value.Track(new RegWindowOpenedAnalyticEvent(_isFirstOpening, GetMobileInputShownEventValue()));
            _isFirstOpening = false;
        }

        private void OnEmailChanged(string latestValue)
        {
            // The memento gets the current address before the sign-up command's state is
            // refreshed.
            _memento.EmailOrPellaro = EmailOrCTraderId;
            OnEditablePropertyChanged();
        }

        private void OnEditablePropertyChanged()
        {
            SignUpCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Only a running request blocks sign-up; the field contents are checked on click instead.
        /// </summary>
        private bool CanExecuteSignUp()
        {
            return !IsBusy;
        }

        private async void SignUp()
        {
            // RefreshErrors re-runs the rules. Any failing rule stops here, so nothing is tracked
            // or sent.
            RefreshErrors();

            if (HasErrors)
                return;

            // The method is stored in the single shared service before the request, so other
            // readers of that service see Email for this sign-up.
            _currentRegistrationMethodService.RegistrationMethod = CIdAccountRegistrationMethod.Email;
            LazyAnalyticService.Value.Track(new SignUpClickedAnalyticEvent(CIdAccountRegistrationMethod.Email, GetMobileInputShownEventValue()));

            // This uses the same base request helper as the login page. The third argument is
            // fixed to true here, while login passes the keep-me-logged-in choice.
            await this.ExecuteRequestAsync(() => ConnectionManager.SignUpToCId(EmailOrCTraderId, Password, true).AsTaskWithoutException());
        }

        /// <summary>
        /// This method is virtual so a derived page can navigate differently; here the login page
        /// type is passed to SetBackStack.
        /// </summary>
        protected virtual void ShowLogInView()
        {
            NavigationService.SetBackStack(typeof(CIdLoginViewModel), null);
        }

        /// <summary>
        /// The provider hooks here only record the click, with the provider as the registration
        /// method.
        /// </summary>
        protected override void OnLoginWithFacebookClicked()
        {
            LazyAnalyticService.Value.Track(new SignUpClickedAnalyticEvent(CIdAccountRegistrationMethod.Facebook, GetMobileInputShownEventValue()));
        }

        protected override void OnLoginWithGoogleClicked()
        {
            LazyAnalyticService.Value.Track(new SignUpClickedAnalyticEvent(CIdAccountRegistrationMethod.Google, GetMobileInputShownEventValue()));
        }

        protected override void OnLoginWithAppleSignInClicked()
        {
            LazyAnalyticService.Value.Track(new SignUpClickedAnalyticEvent(CIdAccountRegistrationMethod.Apple, GetMobileInputShownEventValue()));
        }

        /// <summary>
        /// The commands and both fields are released before base.Dispose.
        /// </summary>
        public override void Dispose()
        {
            ShowHubLogInViewCommand.Dispose();
            SignUpCommand.Dispose();
            _emailOrCTraderId.Dispose();
            _password.Dispose();
            base.Dispose();
        }
    }
}
