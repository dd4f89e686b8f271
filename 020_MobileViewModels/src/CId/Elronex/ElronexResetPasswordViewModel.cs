 /*
  * Drives the reset-password page. The email is seeded from the navigation parameter and sent to
  * the forgot-password service when the reset command runs. A success shows a confirmation box and
  * then closes the page; a failure is mapped by error code either to an inline email error or to a
  * message box. IsRequestFailedWithError is state shared with the validator: it turns a
  * server-side rejection into an error on Email, and it is cleared when the command's can-execute
  * state is next queried. Disposing cancels the token handed to any request still running.
  */
 using System.Threading.Tasks;
using Common.Domain;
using Common.Domain.Application.Configuration;
using Common.Domain.CId;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Domain.Trading;
using Common.ViewModels.Threading;
using Common.ViewModels.Validation;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.CId;
using Mobile.Domain.CId.ELRONEX;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CId.Elronex
{
    public class ElronexResetPasswordViewModel : ViewModelWithValidation, IElronexResetPasswordViewModel, IFullScreenViewModelWithParameter<ElronexResetPasswordViewModelParameter>
    {
        private readonly IDialogService _dialogService;
        private readonly IMobileThreadSafeField<string> _email;
        private readonly IForgotCIdPasswordService _forgotCIdPasswordService;
        private readonly INavigationService _navigationService;
        private readonly IPrivateCancellationToken _privateCancellationToken;

        public ElronexResetPasswordViewModel(IBuildConfiguration buildConfiguration, IForgotCIdPasswordService forgotCIdPasswordService,
            IDialogService dialogService, INavigationService navigationService, IPrivateCancellationTokenFactory privateCancellationTokenFactory)
            : base(ElronexResetPasswordViewModelValidator.Instance, ValidationMode.OnExactPropertyChanged)
        {
            _forgotCIdPasswordService = forgotCIdPasswordService;
            _dialogService = dialogService;
            _navigationService = navigationService;
            // One private token per page. Its public side goes with every reset request, and
            // Dispose cancels it.
            _privateCancellationToken = privateCancellationTokenFactory.Create();

            _email = MobileThreadSafeFields.CreateMutable<string>(this, OnEmailChanged);
            // Built once from the build configuration's name, so the prompt does not follow later
            // culture changes.
            PromptText = string.Format(MobileStrings.ElronexResetPasswordView_PleaseEnterYour_0_Email, buildConfiguration.CTraderIdName);
            ResetPasswordCommand = new MobileRelayCommand(ResetPassword, CanResetPassword);
        }

        /// <summary>
        /// Set by a NotEnoughRights failure and read by the validator. Its setter raises no
        /// notification, so the failure handler raises one for Email instead.
        /// </summary>
        public bool IsRequestFailedWithError { get; private set; }

        public string Email
        {
            get { return _email.Get(); }
            set { _email.Set(value, () => Email); }
        }

        public string PromptText { get; }
        public IMobileCommand ResetPasswordCommand { get; }
        public string AnalyticScreenId => "ElronexResetPassword";
        public string Title => MobileStrings.ResetPassword;

        /// <summary>
        /// Untyped entry point. A parameter of any other type, or null, falls back to an empty
        /// parameter, which leaves Email null.
        /// </summary>
        public Task InitializeAsync(object parameter) => InitializeAsync(parameter as ElronexResetPasswordViewModelParameter ?? new ElronexResetPasswordViewModelParameter());
        /// <summary>
        /// Has no setter or initializer, so it is always false.
        /// </summary>
        public bool IsSecondInitializationAllowed { get; }

        public Task InitializeAsync(ElronexResetPasswordViewModelParameter parameter)
        {
            Init(parameter);
            return Task.CompletedTask ;
        }

        /// <summary>
        /// Email is part of CanResetPassword, so each edit re-queries the command.
        /// </summary>
        private void OnEmailChanged() => ResetPasswordCommand.RaiseCanExecuteChanged();

        /// <summary>
        /// Reading can-execute also clears the failure flag. The first query right after a
        /// NotEnoughRights failure returns false; later queries depend only on Email and HasErrors.
        /// </summary>
        private bool CanResetPassword()
        {
            TryResetIsRequestFailedWithError(out var oldValue);
            return !oldValue && Email.HasChars() && !HasErrors;
        }

        private void TryResetIsRequestFailedWithError(out bool oldValue)
        {
            oldValue = IsRequestFailedWithError;
            if (IsRequestFailedWithError)
            {
                IsRequestFailedWithError = false;
            }
        }

        private void ResetPassword()
        {
            // The callbacks run when the request completes; the public token ties the request to
            // this page's lifetime.
            _forgotCIdPasswordService.SendForgotPasswordRequestAsync(Email, _privateCancellationToken.PublicToken)
                .OnSuccess(OnResetPassword)
                .OnFailure(OnResetPasswordError)
                ;
        }

        private void OnResetPasswordError(ForgotPasswordResult result)
        {
            switch (result.ErrorCode)
            {
                // The server rejected the email. The Email notification is raised while the flag
                // is still set, and only the can-execute query after it clears the flag. Swapping
                // these two lines would clear the flag before validation tied to that notification
                // reads it.
                case ErrorCode.NotEnoughRights:
                    IsRequestFailedWithError = true;
                    RaisePropertyChanged(() => Email);
                    ResetPasswordCommand.RaiseCanExecuteChanged();
                    break;
                // This code gets a fixed technical-error text instead of the server's description.
                case ErrorCode.INVALID_USER_ACCOUNT:
                    _dialogService.ShowMessageBoxAsync(MobileStrings.TechnicalError, MobileStrings.TechnicalErrorCode4Description,
                        MobileStrings.OK, PublicCancellationToken.None);
                    break;
                default:
                    // Shows the server's description, or an empty message when the result carries
                    // no error object.
                    _dialogService.ShowMessageBoxAsync(MobileStrings.Error, result.Error?.Description ?? string.Empty,
                        MobileStrings.OK, PublicCancellationToken.None);
                    break;
            }
        }

        private async void OnResetPassword(ServerResult result)
        {
            // The page closes only after the confirmation box is dismissed, because the dialog is
            // awaited first.
            await _dialogService.ShowMessageBoxAsync(MobileStrings.LinkSent, MobileStrings.ElronexResetPasswordView_PasswordResetLinkHasBeenSentToYourEmail, MobileStrings.OK, PublicCancellationToken.None);
            _navigationService.Close(this);
        }

        public void Init(ElronexResetPasswordViewModelParameter parameter)
        {
            // Assigning through the property runs OnEmailChanged, so the command state is
            // refreshed for the seeded email.
            Email = parameter.Email;
        }

        public override void Dispose()
        {
            // Cancels the token shared with any pending reset request before the command and field
            // are disposed.
            _privateCancellationToken.TryCancel();
            ResetPasswordCommand.Dispose();
            _email.Dispose();

            base.Dispose();
        }
    }
}
