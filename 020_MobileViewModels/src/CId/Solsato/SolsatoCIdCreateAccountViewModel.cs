/*
 * Extends the shared account-creation view model with a phone number. The number is validated
 * together with email and password, and a default dialling code is offered from the user's
 * detected country. After a successful sign-up the number goes to the profile phone update daemon.
 * The default code is a calculated field that is recomputed each time the country provider reports
 * a readiness change. Switching to login goes through the hosting authentication page, which also
 * calls this view's opened-event tracking.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Analytic;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Geo;
using Common.Domain.Connection;
using Common.Domain.MaintenanceMode;
using Common.Domain.Repositories.Countries;
using Common.ViewModels.Localization;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.CId.Configurations;
using Mobile.Domain.Extensions;
using Mobile.ViewModels.CId.ProfileManagement;
using Mobile.ViewModels.Commands;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Progress;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CId.Solsato
{
    /// <summary>
    /// Exported per dependency, so each request to the container gets its own instance.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ISolsatoCIdCreateAccountViewModel))]
    public class SolsatoCIdCreateAccountViewModel : CIdCreateAccountViewModel, ISolsatoCIdCreateAccountViewModel
    {
        private readonly ICalculatedField<string> _defaultPhoneCodeField;
        private readonly ISolsatoAuthenticationViewModelNavigationProvider _solsatoAuthenticationViewModelNavigationProvider;
        private readonly IMobileThreadSafeField<string> _phoneNumberField;
        private readonly IProfilePhoneUpdateDaemon _profilePhoneUpdateDaemon;
        private readonly IUserCountryProvider _userCountryProvider;

        public SolsatoCIdCreateAccountViewModel(IFactory<ISolsatoCIdCreateAccountViewModelValidator> solsatoCIdCreateAccountViewModelValidatorFactory,
            ISolsatoAuthenticationViewModelNavigationProvider solsatoAuthenticationViewModelNavigationProvider,
            IRegistrationScreenOpenedPersistService registrationScreenOpenedPersistService, IConnectionManager connectionManager,
            IFullScreenProgressService fullScreenProgressService, IDialogService dialogService,
            IBrowserService browserService, ICIdUrlService cIdUrlService,
            IFactory<ITroubleshootingClickCommand> troubleshootingClickCommandFactory, CIdAuthenticationViewModelMemento memento,
            IThirdPartyAuthenticationService thirdPartyAuthenticationService,
            ICIdApplicationVersionMismatchHandler applicationVersionMismatchHandler, INavigationService navigationService,
            IMaintenanceModeInfoService maintenanceModeInfoService, ICurrentRegistrationMethodService currentRegistrationMethodService,
            Lazy<IAnalyticService> lazyAnalyticService, IFactory<ISelectLanguageControlViewModel> selectLanguageControlViewModelFactory,
            IProfilePhoneUpdateDaemon profilePhoneUpdateDaemon, IUserCountryProvider userCountryProvider,
            IMainThreadDispatcher mainThreadDispatcher, IBuildConfiguration buildConfiguration, ICurrentCultureService currentCultureService,
            IPlatformKindProvider platformKindProvider)
            : base(solsatoCIdCreateAccountViewModelValidatorFactory, registrationScreenOpenedPersistService, connectionManager,
                fullScreenProgressService, dialogService, browserService, cIdUrlService, troubleshootingClickCommandFactory, memento,
                thirdPartyAuthenticationService, applicationVersionMismatchHandler, navigationService, maintenanceModeInfoService,
                currentRegistrationMethodService, lazyAnalyticService, mainThreadDispatcher, selectLanguageControlViewModelFactory,
                buildConfiguration, currentCultureService, platformKindProvider)
        {
            ThreadAssert.IsMain();

            _solsatoAuthenticationViewModelNavigationProvider = solsatoAuthenticationViewModelNavigationProvider;
            _profilePhoneUpdateDaemon = profilePhoneUpdateDaemon;
            _userCountryProvider = userCountryProvider;

            // Recomputed through CalculateDefaultPhoneCode whenever it is refreshed; change
            // notifications use the DefaultPhoneCode name.
            _defaultPhoneCodeField = CalculatedFields.CreateCalculatedField(this, nameof(DefaultPhoneCode), CalculateDefaultPhoneCode);
            // No initial value; each edit re-queries the sign-up command.
            _phoneNumberField = MobileThreadSafeFields.CreateMutable<string>(this, OnPhoneNumberChanged);
            // The country may not be known at construction time, so the code is refreshed when
            // readiness changes; Dispose unsubscribes.
            _userCountryProvider.IsReadyChanged += OnUserCountryProviderIsReadyChanged;
        }

        /// <summary>
        /// Has no setter or initializer, so it stays false. The hosting authentication page calls
        /// TrackOpenedEvent when this view is shown.
        /// </summary>
        protected override bool IsTrackOpenedEventOnCreateEnabled { get; }

        public string DefaultPhoneCode => _defaultPhoneCodeField.Value;

        public string PhoneNumber
        {
            get { return _phoneNumberField.Get(); }
            set { _phoneNumberField.Set(value, () => PhoneNumber); }
        }

        private void OnUserCountryProviderIsReadyChanged()
        {
            _defaultPhoneCodeField.Refresh();
        }

        /// <summary>
        /// Returns null while the provider is not ready, when no country is known, or when the
        /// country lists no phone codes. Otherwise it returns the first code listed; a country with
        /// two codes yields the first one.
        /// </summary>
        private string CalculateDefaultPhoneCode()
        {
            if (!_userCountryProvider.IsReady)
            {
                return null;
            }

            ICountry country = _userCountryProvider.Country;

            return country?.Phones.FirstOrDefault();
        }

        /// <summary>
        /// Re-queries the base class's sign-up command after each phone edit.
        /// </summary>
        private void OnPhoneNumberChanged()
        {
            SignUpCommand.RaiseCanExecuteChanged();
        }

        protected override void ShowLogInView()
        {
            _solsatoAuthenticationViewModelNavigationProvider.NavigateToLoginView();
        }

        protected override Task HandleLoginResult(CIdAuthenticationResult result)
        {
            // The phone update starts only on success and before the base handling runs; a failed
            // sign-up leaves the profile untouched here.
            if (result.Succeed)
            {
                _profilePhoneUpdateDaemon.Update(PhoneNumber);
            }

            return base.HandleLoginResult(result);
        }

        public override void Dispose()
        {
            // Removes the country-provider handler and disposes the phone field before the base.
            _userCountryProvider.IsReadyChanged -= OnUserCountryProviderIsReadyChanged;
            _phoneNumberField.Dispose();

            base.Dispose();
        }
    }
}
