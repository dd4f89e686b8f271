/*
 * Adds third-party sign-in with Google, Facebook and Apple, plus the keep-me-logged-in choice, on
 * top of the shared authentication base. Each login command can run only when not busy. Running it
 * sets IsBusy, shows a loader, awaits the third-party service and stops the loader, then, unless
 * the request was cancelled, passes the result to HandleLoginResult. That override records a
 * successful login in the memento before the base navigates. Provider flags are fixed at
 * construction from the build configuration and platform, and the constructor also schedules a
 * screen-opened analytics event for after the analytics service initializes.
 */
using System;
using System.Threading.Tasks;
using Core.Container;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Analytic;
using Common.Domain.Analytic;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.MaintenanceMode;
using Mobile.Domain.CId.ThirdPartyAuthentication;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Persistence;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Progress;
using Common.ViewModels.Validation;
using Common.ViewModels.Localization;
using Mobile.ViewModels.Threading;
using MvvmCross.Platform.Platform;
using Core.Framework.Extension.Cancellation;

namespace Mobile.ViewModels.CId
{
    public abstract class CIdAuthenticationViewModelBase : AuthenticationViewModelBase
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICurrentCultureService _currentCultureService;
        /// <summary>
        /// Thread-safe holder for the keep-me-logged-in choice, created with this view model as
        /// owner and disposed in Dispose.
        /// </summary>
        private readonly IMobileThreadSafeField<bool> _isKeepMeLoggedInSelected;
        /// <summary>
        /// Per-instance logger named after the concrete subclass, unlike the static logger of the
        /// base class.
        /// </summary>
        private readonly ILogger _logger;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly CIdAuthenticationViewModelMemento _memento;
        private readonly IThirdPartyAuthenticationService _thirdPartyAuthenticationService;

        protected readonly IConnectionManager ConnectionManager;
        protected readonly Lazy<IAnalyticService> LazyAnalyticService;

        protected CIdAuthenticationViewModelBase(
            IAbstractValidator validator,
            IDialogService dialogService,
            IFullScreenProgressService fullScreenProgressService,
            IConnectionManager connectionManager,
            IFactory<ITroubleshootingClickCommand> troubleshootingClickCommandFactory,
            CIdAuthenticationViewModelMemento memento,
            IThirdPartyAuthenticationService thirdPartyAuthenticationService,
            INavigationService navigationService,
            ICIdApplicationVersionMismatchHandler applicationVersionMismatchHandler,
            IMaintenanceModeInfoService maintenanceModeInfoService,
            IFactory<ISelectLanguageControlViewModel> selectLanguageControlViewModelFactory,
            IBuildConfiguration buildConfiguration,
            ICurrentCultureService currentCultureService,
            Lazy<IAnalyticService> lazyAnalyticService,
            IMainThreadDispatcher mainThreadDispatcher,
            IPlatformKindProvider platformKindProvider)
            : base(
                validator,
                fullScreenProgressService,
                dialogService,
                troubleshootingClickCommandFactory,
                navigationService,
                applicationVersionMismatchHandler,
                maintenanceModeInfoService,
                selectLanguageControlViewModelFactory)
        {
            // Construction has to happen on the main thread; the assert guards that precondition
            // before any state is set.
            ThreadAssert.IsMain();

            ConnectionManager = connectionManager;
            _memento = memento;
            _thirdPartyAuthenticationService = thirdPartyAuthenticationService;
            _buildConfiguration = buildConfiguration;
            _currentCultureService = currentCultureService;
            LazyAnalyticService = lazyAnalyticService;
            _mainThreadDispatcher = mainThreadDispatcher;
            // Keep me logged in starts selected.
            _isKeepMeLoggedInSelected = MobileThreadSafeFields.CreateMutable(this, true);
            // All three commands use IsNotBusy as their can-execute check, and OnIsBusyChanged
            // re-raises it so the buttons follow IsBusy.
            LoginWithGoogleCommand = new MobileRelayCommand(LoginWithGoogleAccount, IsNotBusy);
            LoginWithFacebookCommand = new MobileRelayCommand(LoginWithFacebook, IsNotBusy);
            LoginWithAppleCommand = new MobileRelayCommand(LoginWithApple, IsNotBusy);
            _logger = LoggerFactory.GetClassLogger(GetType().Name);
            IsGoogleAuthEnabled = buildConfiguration.IsGoogleAuthEnabled;
            IsFacebookAuthEnabled = buildConfiguration.IsFacebookAuthEnabled;
            // Apple sign-in depends only on the platform, not on any build flag.
            IsAppleAuthEnabled = platformKindProvider.IsIos13OrAbove;
            // Example: on Android with only Google enabled this is true; on an iOS version below
            // 13 it is false whatever the build flags say.
            IsSocialAuthEnabled = (platformKindProvider.IsAndroid || platformKindProvider.IsIos13OrAbove)
                                  && (IsGoogleAuthEnabled || IsFacebookAuthEnabled);
            _currentCultureService.CurrentCultureChanged += OnCurrentCultureChanged;

            // Called last, after all fields are assigned, because the scheduled work uses
            // LazyAnalyticService and the dispatcher.
            ScheduleAnalyticServiceInitialization();
        }

        public IMobileCommand LoginWithGoogleCommand { get; }
        public IMobileCommand LoginWithFacebookCommand { get; }
        public IMobileCommand LoginWithAppleCommand { get; }
        public bool IsSocialAuthEnabled { get; }
        public bool IsGoogleAuthEnabled { get; }
        public bool IsFacebookAuthEnabled { get; }
        public bool IsAppleAuthEnabled { get; }

        public bool IsKeepMeLoggedInSelected
        {
            get => _isKeepMeLoggedInSelected.Get();
            set => _isKeepMeLoggedInSelected.Set(value);
        }

        protected virtual bool IsTrackOpenedEventOnCreateEnabled { get; } = true;

        /// <summary>
        /// The check is virtual, so a subclass can turn off the automatic opened event.
        /// </summary>
        private void ScheduleAnalyticServiceInitialization()
        {
            if (!IsTrackOpenedEventOnCreateEnabled)
                return;

            // Queued on the main-thread dispatcher and not awaited, so the constructor returns at
            // once; TrackOpenedEvent runs only after the lazily created analytics service finishes
            // Initialization.
            _mainThreadDispatcher.ExecuteAsync(
                async () =>
                {
                    await LazyAnalyticService.Value.Initialization;
                    TrackOpenedEvent();
                });
        }

        /// <summary>
        /// Each command re-evaluates IsNotBusy, so all login buttons are disabled for the whole of
        /// any login.
        /// </summary>
        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();
            LoginWithGoogleCommand.RaiseCanExecuteChanged();
            LoginWithFacebookCommand.RaiseCanExecuteChanged();
            LoginWithAppleCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Async void because it is the command's action; the same sequence is repeated in
        /// LoginWithApple and LoginWithGoogleAccount.
        /// </summary>
        private async void LoginWithFacebook()
        {
            _logger.Info($"{nameof(LoginWithFacebook)}");

            // The subclass hook runs before IsBusy is set and before the loader appears.
            OnLoginWithFacebookClicked();
            IsBusy = true;
            ProgressItem = FullScreenProgressService.DisplayLoader();

            _logger.Info($"Begin await {nameof(_thirdPartyAuthenticationService.LoginWithFacebookAsync)}");
            CIdAuthenticationResult result = await _thirdPartyAuthenticationService.LoginWithFacebookAsync(IsKeepMeLoggedInSelected);
            _logger.Info($"End await {nameof(_thirdPartyAuthenticationService.LoginWithFacebookAsync)}");
            ProgressItem?.Stop();
            // A cancelled request skips result handling, so it shows no dialog and causes no
            // navigation.
            if (!(result.Error is RequestCanceledError))
                await HandleLoginResult(result);
            // Cleared only after HandleLoginResult, unlike ExecuteRequestAsync, so the login
            // commands stay disabled while an error dialog is open.
            IsBusy = false;
        }

        private async void LoginWithApple()
        {
            _logger.Info($"{nameof(LoginWithApple)}");

            OnLoginWithAppleSignInClicked();
            IsBusy = true;
            ProgressItem = FullScreenProgressService.DisplayLoader();

            _logger.Info($"Begin await {nameof(_thirdPartyAuthenticationService.LoginWithAppleAccountAsync)}");
            CIdAuthenticationResult result = await _thirdPartyAuthenticationService.LoginWithAppleAccountAsync(IsKeepMeLoggedInSelected);
            _logger.Info($"End await {nameof(_thirdPartyAuthenticationService.LoginWithAppleAccountAsync)}");
            ProgressItem?.Stop();
            if (!(result.Error is RequestCanceledError))
                await HandleLoginResult(result);
            IsBusy = false;
        }

        /// <summary>
        /// A change notification for CurrentCulture lets bindings that depend on it refresh, and
        /// UpdateErrors is called so validation errors are produced again under the new culture.
        /// </summary>
        private void OnCurrentCultureChanged()
        {
            RaisePropertyChanged(nameof(CurrentCulture));
            UpdateErrors();
        }

        private bool IsNotBusy() => !IsBusy;

        private async void LoginWithGoogleAccount()
        {
            OnLoginWithGoogleClicked();
            IsBusy = true;
            ProgressItem = FullScreenProgressService.DisplayLoader();
            CIdAuthenticationResult result = await _thirdPartyAuthenticationService.LoginWithGoogleAccountAsync(IsKeepMeLoggedInSelected);
            ProgressItem?.Stop();

            if (!(result.Error is RequestCanceledError))
                await HandleLoginResult(result);

            IsBusy = false;
        }

        /// <summary>
        /// Replaces the base message with a two-button dialog; only a result that succeeded with
        /// DialogButton.Positive leads to OnResetPasswordClicked.
        /// </summary>
        protected override async Task OnCIdAuthenticationFailed(CIdAuthenticationFailedError error)
        {
            DialogResult<DialogButton> dialogResult = await DialogService.ShowDialogAsync(
                MobileStrings.Error,
                MobileStrings.HubLoginView_IncorrectCredentialsPleaseTryAgainOrResetPassword,
                MobileStrings.ResetPassword,
                MobileStrings.TryAgain);

            if (dialogResult.SucceededWith(DialogButton.Positive))
                await OnResetPasswordClicked();
        }

        /// <summary>
        /// WasLoggedIn is set before the base call, so it is stored even when the base then drops
        /// the result because maintenance mode cleared the loader.
        /// </summary>
        protected override Task HandleLoginResult(CIdAuthenticationResult result)
        {
            if (result.Succeed)
            {
                _memento.WasLoggedIn = true;
            }

            return base.HandleLoginResult(result);
        }

        public abstract void TrackOpenedEvent();

        protected virtual void OnLoginWithFacebookClicked()
        {
        }

        protected virtual void OnLoginWithGoogleClicked()
        {
        }

        protected virtual void OnLoginWithAppleSignInClicked()
        {
        }

        /// <summary>
        /// Default does nothing; subclasses supply the reset-password navigation.
        /// </summary>
        protected virtual Task OnResetPasswordClicked()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns the lowercased text form of the CustomSolsatoAuthScreen build setting, for use
        /// as an analytics event value.
        /// </summary>
        protected string GetMobileInputShownEventValue() => _buildConfiguration.CustomSolsatoAuthScreen.ToString().ToLower();

        /// <summary>
        /// Unsubscribes from culture changes first, then disposes the owned field and commands, and
        /// calls the base Dispose last so its cleanup still runs.
        /// </summary>
        public override void Dispose()
        {
            _currentCultureService.CurrentCultureChanged -= OnCurrentCultureChanged;
            _isKeepMeLoggedInSelected.Dispose();
            LoginWithFacebookCommand.Dispose();
            LoginWithGoogleCommand.Dispose();
            LoginWithAppleCommand.Dispose();
            base.Dispose();
        }
    }
}
