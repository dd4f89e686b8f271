/*
 * Provides the shared login flow for authentication screens. A request runs while IsBusy is set
 * and a full-screen loader is shown, and its result then goes to navigation, the version-mismatch
 * handler or an error dialog. ProgressItem is the state shared between the request path and the
 * maintenance-mode handler. When maintenance mode starts, the loader is disposed and cleared, and
 * HandleLoginResult takes the null item as a signal to drop the result. Subclasses hook into busy
 * changes through OnIsBusyChanged and into credential failures through OnCIdAuthenticationFailed,
 * and Dispose detaches the maintenance-mode subscription and releases the child objects.
 */
using System;
using System.Threading.Tasks;
using Core.Container;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.MaintenanceMode;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Progress;
using Mobile.ViewModels.Validation;
using Common.ViewModels.Validation;
using MvvmCross.Core.ViewModels;
using Core.Framework.Extension.Cancellation;

namespace Mobile.ViewModels.CId
{
    public abstract class AuthenticationViewModelBase : ViewModelWithValidation, IAuthenticationViewModelBase
    {
        /// <summary>
        /// Static, so every instance and subclass shares one logger named after this base class
        /// rather than the concrete type.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AuthenticationViewModelBase));
        private readonly ICIdApplicationVersionMismatchHandler _applicationVersionMismatchHandler;
        private readonly IMaintenanceModeInfoService _maintenanceModeInfoService;
        /// <summary>
        /// Backing field that lets the IsBusy setter skip notifications when the value does not
        /// change.
        /// </summary>
        private bool _isBusy;

        protected readonly IDialogService DialogService;
        protected readonly IFullScreenProgressService FullScreenProgressService;

        /// <summary>
        /// Loader for the request in flight; it is null before any request and after maintenance
        /// mode has cleared it, and that null is what makes HandleLoginResult ignore a late result.
        /// </summary>
        protected IProgressItem ProgressItem;

        protected AuthenticationViewModelBase(
            IAbstractValidator validator,
            IFullScreenProgressService fullScreenProgressService,
            IDialogService dialogService,
            IFactory<ITroubleshootingClickCommand> troubleshootingClickCommandFactory,
            INavigationService navigationService,
            ICIdApplicationVersionMismatchHandler applicationVersionMismatchHandler,
            IMaintenanceModeInfoService maintenanceModeInfoService,
            IFactory<ISelectLanguageControlViewModel> selectLanguageControlViewModelFactory)
            : base(validator, ValidationMode.OnPropertyChanged)
        {
            NavigationService = navigationService;
            _applicationVersionMismatchHandler = applicationVersionMismatchHandler;
            _maintenanceModeInfoService = maintenanceModeInfoService;

            FullScreenProgressService = fullScreenProgressService;
            DialogService = dialogService;
            // Both child objects are created per instance and disposed in Dispose.
            SelectLanguageControlViewModel = selectLanguageControlViewModelFactory.Create();
            TroubleshootingClickCommand = troubleshootingClickCommandFactory.Create();
            // Removed again in Dispose; while subscribed, the service holds a reference to this
            // view model through the handler.
            _maintenanceModeInfoService.MaintenanceModeChanged += OnMaintenanceModeChanged;
        }

        public ISelectLanguageControlViewModel SelectLanguageControlViewModel { get; }

        protected INavigationService NavigationService { get; }

        public int CurrentCulture { get; set; }

        /// <summary>
        /// OnIsBusyChanged fires only on a real change, so setting true twice in a row raises one
        /// notification.
        /// </summary>
        protected bool IsBusy
        {
            get => _isBusy;
            set
            {
                if (_isBusy == value)
                    return;

                _isBusy = value;
                OnIsBusyChanged();
            }
        }

        public ITroubleshootingClickCommand TroubleshootingClickCommand { get; }

        public string Title => string.Empty;

        public abstract string AnalyticScreenId { get; }

        /// <summary>
        /// Only entering maintenance mode matters here; leaving it changes nothing.
        /// </summary>
        private void OnMaintenanceModeChanged(Common.Domain.MaintenanceMode.MaintenanceMode maintenanceMode)
        {
            if (maintenanceMode.IsMaintenanceMode)
                TryStopProgress();
        }

        protected virtual void OnIsBusyChanged()
        {
        }

        /// <summary>
        /// Steps in order: mark busy, show the caller's loader or a new full-screen one, await the
        /// request, stop the loader, clear busy, then handle the result, so IsBusy is already false
        /// while any error dialog is shown.
        /// </summary>
        protected async Task ExecuteRequestAsync<T>(
            Func<Task<T>> requestFactory,
            IProgressItem progressItem = null)
            where T : CIdAuthenticationResult
        {
            IsBusy = true;
            // Whichever loader is used is stored in ProgressItem so the maintenance-mode handler
            // can dispose it during the await.
            ProgressItem = progressItem ?? FullScreenProgressService.DisplayLoader();

            T result = await requestFactory();

            // Null-conditional because maintenance mode may have cleared the item while the
            // request was awaited.
            ProgressItem?.Stop();
            IsBusy = false;

            await HandleLoginResult(result);
        }

        /// <summary>
        /// The checks run in order: a null ProgressItem drops the result, success resets the back
        /// stack to TradeAppViewModel, a VersionMismatchError starts the mismatch handler, and
        /// anything else shows an error dialog.
        /// </summary>
        protected virtual async Task HandleLoginResult(CIdAuthenticationResult result)
        {
            // Reached when maintenance mode disposed the loader mid-request, so a result that
            // arrives after that causes neither navigation nor a dialog.
            if (ProgressItem == null)
                return;

            if (result.Succeed)
                NavigationService.SetBackStack(typeof(TradeAppViewModel));
            else if (result.Error is VersionMismatchError)
                _applicationVersionMismatchHandler.InitializeAndStart();
            else
                await ShowLoginError(result);
        }

        private Task ShowErrorMessageBoxAsync(Error error)
        {
            return DialogService.ShowMessageBoxAsync(MobileStrings.Error, error.Description, MobileStrings.OK, PublicCancellationToken.None);
        }

        private Task ShowLoginError(CIdAuthenticationResult authenticationResult)
        {
            // The null-conditional accesses let a result with no Error still be logged instead of
            // throwing.
            _logger.Info($"{nameof(ShowLoginError)}. Error code: {authenticationResult.Error?.ErrorCode.ToStringOrNullValue()} Description: {authenticationResult.Error?.Description.ToStringOrNullValue()}");

            // Credential failures go to the overridable hook, a null or unknown error gets a fixed
            // technical message, and any other error shows its own Description.
            switch (authenticationResult.Error)
            {
                case CIdAuthenticationFailedError cIdAuthenticationFailedError:
                    return OnCIdAuthenticationFailed(cIdAuthenticationFailedError);
                // Unknown or missing errors show a fixed technical message instead of the server description.
                case null:
                case CIdAuthenticationUnknownError _:
                    return DialogService.ShowMessageBoxAsync(
                        MobileStrings.TechnicalError,
                        MobileStrings.TechnicalErrorCode4Description,
                        MobileStrings.OK,
                        PublicCancellationToken.None);
                default:
                    return ShowErrorMessageBoxAsync(authenticationResult.Error);
            }
        }

        /// <summary>
        /// The default shows the error's own description; CIdAuthenticationViewModelBase overrides
        /// this with a reset-password dialog.
        /// </summary>
        protected virtual Task OnCIdAuthenticationFailed(CIdAuthenticationFailedError error)
        {
            return ShowErrorMessageBoxAsync(error);
        }

        /// <summary>
        /// Disposes rather than stops the loader and nulls the field, which is the state
        /// HandleLoginResult checks for.
        /// </summary>
        private void TryStopProgress()
        {
            ProgressItem?.Dispose();
            ProgressItem = null;
        }

        /// <summary>
        /// Unsubscribes first so no maintenance event can touch ProgressItem during teardown, then
        /// releases the owned objects before the base class.
        /// </summary>
        public override void Dispose()
        {
            _maintenanceModeInfoService.MaintenanceModeChanged -= OnMaintenanceModeChanged;
            TryStopProgress();
            TroubleshootingClickCommand.Dispose();
            SelectLanguageControlViewModel.Dispose();
            base.Dispose();
        }
    }
}
