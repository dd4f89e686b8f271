/*
 * Drives the become-partner card, which is visible only while the account is not a partner. The
 * card describes the request state and sends a partner-status request through its command. Whether
 * a request was already sent is looked up per account login in IntroductionBrokerRequestMemento.
 * Calculated fields for visibility, the sent flag and the description are refreshed on account
 * updates and after a successful request, and the command's can-execute is re-raised with them. A
 * request is possible only on a live, non-partner account with no request sent. Success records
 * the flag and shows a confirmation; failure shows a generic error popup.
 */
using Common.Domain.Account;
using Common.Domain.Analytic;
using Common.Domain.Connection.Promises;
using Common.Domain.Partner;
using Common.Domain.PopupNotifications;
using Common.Domain.Promises;
using Common.ViewModels.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Analytic.Events;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Persistence;
using System;
using IMobileRelayCommandFactory = Mobile.ViewModels.Commands.IMobileRelayCommandFactory;
using static Core.Container.Attributes.InstanceKind;
using static Common.Domain.Account.EnvironmentType;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    using LocalizedStrings = Mobile.LocalizedStrings.MobileStrings;

    [Core.Container.Attributes.Export(Core.Container.Attributes.InstanceKind.PerDependency, typeof(IBecomePartnerViewModel))]
    public class BecomePartnerViewModel : ViewModel, IBecomePartnerViewModel
    {
        private readonly ICalculatedField<string> _descriptionField;
        private readonly IntroductionBrokerRequestMemento _introductionBrokerRequestMemento;
        private readonly ICalculatedField<bool> _isIBRequestSentField;
        private readonly ICalculatedField<bool> _isVisibleField;
        private readonly ISingleStatePopupNotificationFactory _popupNotificationFactory;
        private readonly IRequestPartnerStatusService _requestPartnerStatusService;
        private readonly ITradingAccountInfo _tradingAccountInfo;
        private readonly IAnalyticService _analyticService;

        public BecomePartnerViewModel(ITradingAccountInfo tradingAccountInfo,
                                      IMobileRelayCommandFactory mobileRelayCommandFactory,
                                      IRequestPartnerStatusService requestPartnerStatusService,
                                      ISingleStatePopupNotificationFactory popupNotificationFactory,
                                      IntroductionBrokerRequestMemento introductionBrokerRequestMemento,
                                      IAnalyticService analyticService)
        {
            _tradingAccountInfo = tradingAccountInfo;
            _requestPartnerStatusService = requestPartnerStatusService;
            _popupNotificationFactory = popupNotificationFactory;
            _introductionBrokerRequestMemento = introductionBrokerRequestMemento;
            _analyticService = analyticService;

            _tradingAccountInfo.Updated += OnTradingAccountInfoUpdated;

            // Each calculated field is bound to its property name and recomputed when Refresh is
            // called on it; Description depends on IsIBRequestSent, which matters for refresh
            // order.
            _isIBRequestSentField = this.CreateCalculatedField(nameof(IsIBRequestSent), GetIsIBRequestSent);
            _isVisibleField = this.CreateCalculatedField(nameof(IsVisible), () => !_tradingAccountInfo.IsPartner);
            _descriptionField = this.CreateCalculatedField(nameof(Description), GetDescription);

            // Availability comes from CanRequestExecute; re-evaluation is raised from
            // RefreshIBAndDescriptionFields whenever the sent flag or the account changes.
            RequestCommand = mobileRelayCommandFactory.Create(SendRequest, CanRequestExecute);
        }

        public bool IsVisible => _isVisibleField.Value;

        public string Description => _descriptionField.Value;

        public bool IsIBRequestSent => _isIBRequestSentField.Value;

        public IMobileCommand RequestCommand { get; }

        private bool GetIsIBRequestSent()
        {
            // A login with no entry in the memento counts as not sent, and so does an entry stored
            // as false.
            return _introductionBrokerRequestMemento.BecomeIntroductionBrokerRequested.TryGetValue(_tradingAccountInfo.Login, out var isIbRequestSent) && isIbRequestSent;
        }

        private void OnTradingAccountInfoUpdated()
        {
            ThreadAssert.IsMain();

            // Visibility depends only on IsPartner, so it is refreshed here and not after a
            // request succeeds.
            _isVisibleField.Refresh();

            RefreshIBAndDescriptionFields();
        }

        /// <summary>
        /// Order matters: GetDescription and CanRequestExecute both read IsIBRequestSent, so the
        /// sent field is refreshed before the description and before the command re-checks.
        /// </summary>
        private void RefreshIBAndDescriptionFields()
        {
            _isIBRequestSentField.Refresh();
            _descriptionField.Refresh();
            RequestCommand.RaiseCanExecuteChanged();
        }

        private void SendRequest()
        {
            ThreadAssert.IsMain();

            // The analytics event is tracked without waiting for the outcome, so it is sent
            // whether the request later succeeds or fails.
            _requestPartnerStatusService.Request()
                .OnSuccess(_ =>
                {
                    // The flag is recorded first, so the pending description and the disabled
                    // command are in place before the confirmation popup appears.
                    SetBecomeIntroductionBrokerRequested();

                    ShowRequestSentConfirmationMessage();
                })
                .OnFailure(ShowErrorMessage);

            _analyticService.Track(new PartnerRequestSentEvent());
        }

        /// <summary>
        /// The server result is not inspected; every failure shows the same service-unavailable
        /// message.
        /// </summary>
        private void ShowErrorMessage(ServerResult result)
        {
            _popupNotificationFactory.CreateError(
                    LocalizedStrings.Error,
                    LocalizedStrings.ServiceIsNotAvailableAtThisMomentPleaseTryAgainLater)
                .Show();
        }

        private void SetBecomeIntroductionBrokerRequested()
        {
            // Keyed by login, so another account using the same memento keeps its own flag.
            _introductionBrokerRequestMemento.BecomeIntroductionBrokerRequested[_tradingAccountInfo.Login] = true;

            RefreshIBAndDescriptionFields();
        }

        private void ShowRequestSentConfirmationMessage()
        {
            _popupNotificationFactory.CreateSuccess(
                    LocalizedStrings.BecomeIntroductionBrokerViewModel_IntroductionBrokerRequestTitle,
                    LocalizedStrings.BecomeIntroductionBrokerViewModel_RequestToBrokerIsSentPleaseWaitForConfirmation)
                .Show();
        }

        /// <summary>
        /// Example: a live account that is not a partner and has no request sent gives true; a demo
        /// account gives false whatever the other two conditions are.
        /// </summary>
        private bool CanRequestExecute()
        {
            return _tradingAccountInfo.Type == Live && !IsIBRequestSent && !_tradingAccountInfo.IsPartner;
        }

        /// <summary>
        /// A pending request takes precedence over the account type. A demo account gets the
        /// request text followed by the live-only note, a live account gets the request text alone,
        /// and any other type throws.
        /// </summary>
        private string GetDescription()
        {
            if (IsIBRequestSent)
                return LocalizedStrings.BecomeIntroductionBrokerViewModel_YourRequestIsPendingApproval;

            switch (_tradingAccountInfo.Type)
            {
                case Demo:
                    return $"{LocalizedStrings.BecomeIntroductionBrokerViewModel_RequestIntroductionBrokerStatus} {LocalizedStrings.BecomeIntroductionBrokerViewModel_WorksOnlyForLiveAccounts}";

                case Live:
                    return LocalizedStrings.BecomeIntroductionBrokerViewModel_RequestIntroductionBrokerStatus;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Unsubscribes from account updates so no refresh runs after disposal, then disposes the
        /// command.
        /// </summary>
        public void Dispose()
        {
            _tradingAccountInfo.Updated -= OnTradingAccountInfoUpdated;

            RequestCommand.Dispose();
        }
    }
}
