/*
 * View model for the forgot-password dialog. The email lives in a thread-safe field whose change
 * callback re-raises the submit command's can-execute state. As a result, submitting is enabled
 * only while the validator returns no error message for the current email. Initialization copies
 * the email from the navigation parameters. Submitting sends the reset request under a private
 * cancellation token, then shows a confirmation modal on success or an error modal on failure.
 * Dispose releases the field and cancels the token.
 */
using System.Threading.Tasks;
using Common.Domain.Promises;
using Common.ViewModels.Threading;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Entities = Mobile.Domain.CId.ELRONEX;
using Mobile.LocalizedStrings;
using Mobile.Domain.CId;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.Validation;
using ServerResult = Common.Domain.Connection.Promises.ServerResult;

namespace Mobile.Droid.ViewModels.CId
{
    public sealed class ForgotPasswordDialogFragmentViewModel : SimpleDialogViewModelBase,
        IFullScreenViewModelWithParameter<ForgotPasswordDialogFragmentViewModelParameters>
    {
        private readonly IDialogFragmentService _dialogFragmentService;
        private readonly IMobileThreadSafeField<string> _email;
        private readonly IForgotCIdPasswordService _forgotCIdPasswordService;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly ForgotPasswordDialogEmailValidator _validator;

        public ForgotPasswordDialogFragmentViewModel(IAsyncMobileRelayCommandFactory mobileRelayCommandFactory,
            INavigationService navigationService, IDialogFragmentService dialogFragmentService,
            IForgotCIdPasswordService forgotCIdPasswordService, ForgotPasswordDialogEmailValidator emailValidator,
            IPrivateCancellationTokenFactory cancellationTokenFactory)
            : base(mobileRelayCommandFactory, navigationService)
        {
            _privateCancellationToken = cancellationTokenFactory.Create();
            _dialogFragmentService = dialogFragmentService;
            _validator = emailValidator;

            // Every change to Email re-evaluates CanSubmit through the submit command, so typing
            // or initialization updates the button state.
            _email = MobileThreadSafeFields.CreateMutable<string>(this, () => SubmitCommand.RaiseCanExecuteChanged());
            _forgotCIdPasswordService = forgotCIdPasswordService;
        }

        public string Email
        {
            get => _email.Get();
            set => _email.Set(value);
        }

        public string Description => MobileStrings.PleaseEnterYourEmailToResetYourPassword;

        /// <summary>
        /// True while Email has no characters, for example right after opening with no email passed
        /// in.
        /// </summary>
        public bool InputTextFocused => !Email.HasChars();

        public async Task InitializeAsync(ForgotPasswordDialogFragmentViewModelParameters parameter)
        {
            Email = parameter.Email;
        }

        public override string AnalyticScreenId => "ForgotPassword";

        public string Title => MobileStrings.ForgotPassword;

        public Task InitializeAsync(object parameter)
        {
            // A missing or wrongly typed parameter is replaced by empty parameters, so Email
            // becomes null instead of an exception being thrown.
            return InitializeAsync(parameter as ForgotPasswordDialogFragmentViewModelParameters ??
                                   new ForgotPasswordDialogFragmentViewModelParameters());
        }

        /// <summary>
        /// Allowing a second initialization lets a later push with new parameters overwrite Email
        /// on an existing instance.
        /// </summary>
        public bool IsSecondInitializationAllowed => true;

        protected override void OnCancel()
        {
        }

        protected override Task OnSubmit()
        {
            return SendResetPasswordRequest();
        }

        protected override bool CanSubmit()
        {
            // A null error message from the validator is the only condition for submitting.
            return _validator.GetErrorMessage(Email) == null;
        }

        private Task SendResetPasswordRequest()
        {
            // The request carries the view model's private token, so disposing the dialog cancels
            // a request that is still in flight.
            return _forgotCIdPasswordService.SendForgotPasswordRequestAsync(Email, _privateCancellationToken.PublicToken)
                .OnSuccess(OnResetPasswordRequestSuccess)
                .OnFailure(OnResetPasswordRequestError)
                .AsTaskWithoutException();
        }

        /// <summary>
        /// Both handlers are async void, so the task returned by SendResetPasswordRequest does not
        /// wait for the modal to close. The success text inserts the submitted email into the
        /// message.
        /// </summary>
        private async void OnResetPasswordRequestSuccess(ServerResult e)
        {
            await _dialogFragmentService.ShowModalConfirmationFragmentAsync(Title,
                string.Format(MobileStrings.IfcTraderIdAccountExistsFor_0_PasswordResetLinkWillBeSentToYourEmail,
                    Email), MobileStrings.OK, string.Empty,
                PublicCancellationToken.None);
        }

        /// <summary>
        /// The failure result is not inspected, so every failure shows the same generic error with
        /// only a Close button.
        /// </summary>
        private async void OnResetPasswordRequestError(Entities.ForgotPasswordResult result)
        {
            await _dialogFragmentService.ShowModalConfirmationFragmentAsync(MobileStrings.Error,
                MobileStrings.ErrorOccurredPleaseTryAgainLaterIfTheProblemPersistPleaseContactSupport,
                string.Empty, MobileStrings.Close, PublicCancellationToken.None);
        }

        public override void Dispose()
        {
            _email.Dispose();
            // Cancelling here reaches the token passed to SendForgotPasswordRequestAsync.
            _privateCancellationToken.TryCancel();
            base.Dispose();
        }
    }

    public sealed class ForgotPasswordDialogFragmentViewModelParameters
    {
        public string? Email { get; set; }
    }
}
