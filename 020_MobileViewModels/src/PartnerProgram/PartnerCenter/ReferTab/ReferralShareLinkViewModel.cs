/*
 * Provides the partner referral link for sharing: the displayed Link text, share and copy
 * commands, a visibility flag tied to the account's partner status, and an optional terms
 * hyperlink. The link text is built from the link value source and rebuilt whenever that source
 * raises Invalidated. The terms hyperlink loads asynchronously once the introducing-brokers
 * settings section is ready. It stays null until then, and stays null for good if the agreement is
 * disabled or disposal comes first. Dispose detaches both handlers, cancels the pending load's
 * token and disposes the commands and any hyperlink.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.Application.Configuration;
using Common.Domain.Extensions;
using Common.Domain.GuiSettings;
using Common.Domain.PopupNotifications;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Cancellation;
using Core.GuiSettings.Model;
using Mobile.Domain.Analytic.Events;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Hyperlink;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    [Export(InstanceKind.PerDependency, typeof(IReferralShareLinkViewModel), typeof(ReferralShareLinkViewModel))]
    public class ReferralShareLinkViewModel : ViewModel, IReferralShareLinkViewModel
    {
        private readonly IAnalyticService _analyticService;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICopyTextToClipboardService _clipboardService;
        private readonly IHyperlinkViewModelFactory _hyperlinkViewModelFactory;
        private readonly IGuiSettings<IntroducingBrokersSettingsSection> _introducingBrokersSettingsSection;
        private readonly ICalculatedField<bool> _isVisibleField;
        private readonly IPartnerCenterLinkGenerationValueSource _partnerLinkGenerationService;
        /// <summary>
        /// Cancelled only in Dispose. Its public token goes to the settings wait, and IsCanceled is
        /// checked after that wait, so a load that finishes after disposal produces no hyperlink.
        /// </summary>
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly IShareLinkService _shareLinkService;
        private readonly ISingleStatePopupNotificationFactory _singleStatePopupNotificationFactory;
        private readonly ITradingAccountInfo _tradingAccountInfo;

        public ReferralShareLinkViewModel(IPartnerCenterLinkGenerationValueSource partnerLinkGenerationService,
                                          IMobileRelayCommandFactory mobileRelayCommandFactory,
                                          IShareLinkService shareLinkService, ICopyTextToClipboardService clipboardService,
                                          IHyperlinkViewModelFactory hyperlinkViewModelFactory,
                                          IBuildConfiguration buildConfiguration,
                                          ISingleStatePopupNotificationFactory singleStatePopupNotificationFactory,
                                          ITradingAccountInfo tradingAccountInfo, IAnalyticService analyticService,
                                          IGuiSettings<IntroducingBrokersSettingsSection>
                                              introducingBrokersSettingsSection,
                                          IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _clipboardService = clipboardService;
            _hyperlinkViewModelFactory = hyperlinkViewModelFactory;
            _buildConfiguration = buildConfiguration;
            _singleStatePopupNotificationFactory = singleStatePopupNotificationFactory;
            _tradingAccountInfo = tradingAccountInfo;
            _analyticService = analyticService;
            _introducingBrokersSettingsSection = introducingBrokersSettingsSection;
            _partnerLinkGenerationService = partnerLinkGenerationService;
            _shareLinkService = shareLinkService;

            // Link is computed once below and recomputed only from this handler, which Dispose
            // detaches.
            _partnerLinkGenerationService.Invalidated += OnLinkValueSourceInvalidated;

            Link = GetLinkText();
            ShareCommand = mobileRelayCommandFactory.Create(ShareLink);
            CopyCommand = mobileRelayCommandFactory.Create(CopyLink);

            _privateCancellationToken = privateCancellationTokenFactory.Create();
            _tradingAccountInfo.PartnerStatusChanged += OnPartnerStatusChanged;
            // Visibility follows IsPartner and is re-read through OnPartnerStatusChanged, which is
            // subscribed just above.
            _isVisibleField = CalculatedFields.CreateCalculatedField(this, nameof(IsVisible),
                                                                     () => _tradingAccountInfo.IsPartner);

            // Not awaited, so the constructor returns before the hyperlink exists. Bindings first
            // see null and pick up the value from the property change raised when the load
            // completes.
            GetTermsHyperlinkViewModel();
        }

        public string AnalyticScreenId => nameof(ReferralShareLinkViewModel);

        public string Title => MobileStrings.Share;

        public string Link { get; private set; }

        public IMobileCommand ShareCommand { get; }

        public IMobileCommand CopyCommand { get; }

        /// <summary>
        /// Null until the asynchronous load finishes; it stays null when the partner agreement is
        /// disabled or the load was cancelled, hence the null-conditional dispose.
        /// </summary>
        public IHyperlinkViewModel TermsHyperlinkViewModel { get; private set; }

        public bool IsVisible => _isVisibleField.Value;

        public void Dispose()
        {
            _partnerLinkGenerationService.Invalidated -= OnLinkValueSourceInvalidated;
            _tradingAccountInfo.PartnerStatusChanged -= OnPartnerStatusChanged;
            _privateCancellationToken.Cancel();
            ShareCommand.Dispose();
            CopyCommand.Dispose();
            TermsHyperlinkViewModel?.Dispose();
        }

        private void OnPartnerStatusChanged() => _isVisibleField.Refresh();

        private void ShareLink()
        {
            // Sharing passes the full Link text, including the caption line, not only the raw link
            // value.
            _shareLinkService.Share(Link);
            _analyticService.Track(new ShareLinkCopiedAnalyticEvent());
        }

        private async void GetTermsHyperlinkViewModel()
        {
            TermsHyperlinkViewModel = await CreateTermsHyperlinkViewModel();
            // Raised by hand because the property is a plain auto-property with no calculated
            // field behind it.
            RaisePropertyChanged(nameof(TermsHyperlinkViewModel));
        }

        private async Task<IHyperlinkViewModel> CreateTermsHyperlinkViewModel()
        {
            // Waits for the settings section using the public side of the private token, so
            // Dispose can cut the wait short; HandleCancellation wraps the task before it is
            // awaited.
            await _introducingBrokersSettingsSection.ReadyAsync(_privateCancellationToken.PublicToken)
                                                    .HandleCancellation();

            // Checked after the wait so that a view model disposed in the meantime gets no
            // hyperlink; a disabled partner agreement also gives null.
            if (_privateCancellationToken.IsCanceled || !_introducingBrokersSettingsSection.Section.EnablePartnerAgreement)
            {
                return null;
            }
            return _hyperlinkViewModelFactory.Create(MobileStrings.TermsAndConditions,
                                                     _introducingBrokersSettingsSection.Section.PartnerAgreementUrl);
        }

        private void OnLinkValueSourceInvalidated()
        {
            Link = GetLinkText();
            // Link has no calculated field, so bindings learn of the new text only through this
            // explicit notification.
            RaisePropertyChanged(nameof(Link));
        }

        private string GetLinkText()
        {
            string link = _partnerLinkGenerationService.Value;
            // The caption is the localized format string filled in with the broker name from the
            // build configuration.
            string localizedLink =
                string.Format(MobileStrings.LinkTo__0__cTrader, _buildConfiguration.BrokerInfo.BrokerName);

            // An empty link value gives an empty Link with no caption. Otherwise the caption and
            // the link sit on separate lines: for example, the value "L" gives the caption, a
            // newline, then "L".
            return link == string.Empty ? string.Empty : (localizedLink + Environment.NewLine + link);
        }

        private void CopyLink()
        {
            // Copy puts the same two-line text on the clipboard, logs the analytics event, then
            // shows a success popup.
            _clipboardService.CopyToClipboard(Link);
            _analyticService.Track(new ShareLinkCopiedAnalyticEvent());
            _singleStatePopupNotificationFactory.CreateSuccess(MobileStrings.LinkIsCopiedToClipboard,
                                                               MobileStrings.YouCanShareThisLinkWithYourFriendsToInviteThemToTheApp)
                                                .Show();
        }
    }
}
