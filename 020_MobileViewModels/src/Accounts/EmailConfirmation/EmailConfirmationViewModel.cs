/*
 * Drives the email-confirmation screen: whether the logged-in user's email is confirmed, an
 * information text, and a command that asks the confirmation service to send a link. The command
 * can run only while the service reports IsReady and no request has succeeded yet; IsReadyChanged
 * makes it re-query that condition. A successful send sets _wasRequestSuccessful, clears the error
 * and switches the button title to the sent text, which also keeps the command disabled for the
 * rest of the instance's life. A failed send shows the error description. ProfileUpdated from the
 * user service refreshes the information text and the confirmed flag.
 */
using System.Threading.Tasks;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.Application.Configuration;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.ViewModels.Account;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Accounts.EmailConfirmation;

[Export(InstanceKind.PerDependency, typeof(IEmailConfirmationViewModel))]
public class EmailConfirmationViewModel : ViewModel, IEmailConfirmationViewModel
{
    private readonly IAnalyticService _analyticService;
    private readonly IBuildConfiguration _buildConfiguration;
    private readonly ICIdLoggedInUserService _cIdMainConnectionStatusProvider;
    private readonly ISendEmailConfirmationRequestService _emailConfirmationRequestService;
    private readonly IThreadSafeField<string> _errorMessage;
    private readonly ICalculatedField<string> _informationText;
    private readonly ICalculatedField<bool> _isEmailConfirmed;
    private readonly ICalculatedField<string> _sendEmailConfirmationButtonTitle;
    /// <summary>
    /// Set only after a successful send and never reset, so it both blocks further sends and
    /// selects the button title.
    /// </summary>
    private bool _wasRequestSuccessful;

    public EmailConfirmationViewModel(ISendEmailConfirmationRequestService emailConfirmationRequestService,
                                      ICIdLoggedInUserService cIdMainConnectionStatusProvider,
                                      IBuildConfiguration buildConfiguration,
                                      IAsyncMobileRelayCommandWithBusyFactory asyncMobileRelayCommandWithBusyFactory,
                                      IAnalyticService analyticService)
    {
        _emailConfirmationRequestService = emailConfirmationRequestService;
        _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
        _buildConfiguration = buildConfiguration;
        _analyticService = analyticService;
        // The command's enabled state comes from CanSendConfirmationLink, which depends on IsReady
        // and _wasRequestSuccessful.
        SendConfirmationLinkCommand = asyncMobileRelayCommandWithBusyFactory.Create(SendConfirmationLink, CanSendConfirmationLink, true);

        _sendEmailConfirmationButtonTitle = CalculatedFields.CreateCalculatedField(this, nameof(SendConfirmationLinkButtonTitle), CalculateSendConfirmationLinkButtonTitle);

        _informationText = CalculatedFields.CreateCalculatedField(this, nameof(InformationText), CalculateInformationText);

        // Starts empty; only SendConfirmationLink writes it, through the private ErrorMessage
        // setter.
        _errorMessage = MobileThreadSafeFields.CreateMutable(this, string.Empty);
        _isEmailConfirmed = CalculatedFields.CreateCalculatedField(this, nameof(IsEmailConfirmed), CalculateIsEmailConfirmed);

        _emailConfirmationRequestService.IsReadyChanged += EmailConfirmationRequestServiceOnIsReadyChanged;
        _cIdMainConnectionStatusProvider.ProfileUpdated += CIdMainConnectionStatusProviderOnProfileUpdated;
    }

    public IMobileCommand SendConfirmationLinkCommand { get; }

    public string SendConfirmationLinkButtonTitle => _sendEmailConfirmationButtonTitle.Value;

    public string InformationText => _informationText.Value;

    public string ErrorMessage
    {
        get => _errorMessage.Get();
        private set => _errorMessage.Set(value, nameof(ErrorMessage));
    }

    public bool IsEmailConfirmed => _isEmailConfirmed.Value;

    private bool CalculateIsEmailConfirmed()
    {
        // When no user is logged in, the email counts as not confirmed.
        return _cIdMainConnectionStatusProvider.LoggedInUser?.IsEmailConfirmed ?? false;
    }

    private void CIdMainConnectionStatusProviderOnProfileUpdated()
    {
        _informationText.Refresh();
        _isEmailConfirmed.Refresh();
    }

    private string CalculateInformationText()
    {
        var user = _cIdMainConnectionStatusProvider.LoggedInUser;

        // The property pattern matches only a non-null user whose email is unconfirmed. A null
        // user or a confirmed one falls through to the general text below.
        if (user is { IsEmailConfirmed: false })
        {
            return string.Format(MobileStrings.EmailAlerts_EmailNotConfirmedTemplate, user.Email);
        }

        // With no user, a dash is shown in place of the email.
        return string.Format(MobileStrings.EmailAlertsView_cTraderIdEmail, _buildConfiguration.CTraderIdName, user?.Email ?? "-");
    }

    private void EmailConfirmationRequestServiceOnIsReadyChanged()
    {
        // Makes the command re-query CanSendConfirmationLink whenever the service's readiness
        // changes.
        SendConfirmationLinkCommand.RaiseCanExecuteChanged();
    }

    private string CalculateSendConfirmationLinkButtonTitle()
    {
        if (!_wasRequestSuccessful)
        {
            return MobileStrings.EmailAlerts_SendConfirmationLink;
        }

        return MobileStrings.LinkSent;
    }

    private bool CanSendConfirmationLink()
    {
        return !_wasRequestSuccessful && _emailConfirmationRequestService.IsReady;
    }

    private async Task SendConfirmationLink()
    {
        // The analytic event is tracked before the request is sent, so it is recorded even when
        // sending fails.
        _analyticService.Track(new EmailConfirmationLinkRequestedAnalyticEvent());

        // The outcome is read from result.Succeed and result.Error instead of being caught as an
        // exception.
        var result = await _emailConfirmationRequestService.SendEmailConfirmationRequest().AsTaskWithoutException();

        if (result.Succeed)
        {
            ErrorMessage = string.Empty;
            // From here on CanSendConfirmationLink returns false and the button title reads
            // LinkSent.
            _wasRequestSuccessful = true;
            _sendEmailConfirmationButtonTitle.Refresh();
        }
        else
        {
            // The success flag stays false, so after a failure the command remains available for a
            // retry while the service is ready.
            ErrorMessage = result.Error.Description;
        }
    }

    public void Dispose()
    {
        _cIdMainConnectionStatusProvider.ProfileUpdated -= CIdMainConnectionStatusProviderOnProfileUpdated;
        _emailConfirmationRequestService.IsReadyChanged -= EmailConfirmationRequestServiceOnIsReadyChanged;
        // The command and the error field are disposed only after both event handlers are removed.
        SendConfirmationLinkCommand.Dispose();
        _errorMessage.Dispose();
    }
}
