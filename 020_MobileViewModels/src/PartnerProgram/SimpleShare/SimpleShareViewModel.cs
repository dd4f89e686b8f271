/*
 * View model for the simple-share screen or tab. The constructor builds the display text once. The
 * share command passes that text to the share service. The copy command puts it on the clipboard
 * and shows a success popup. A hyperlink view model points to the terms link. Dispose releases the
 * two commands and the hyperlink.
 */
using Common.Domain.Application.Configuration;
using Common.Domain.PopupNotifications;
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Hyperlink;
using Mobile.ViewModels.Services;
using System;

namespace Mobile.ViewModels.PartnerProgram.SimpleShare
{
    [Export(InstanceKind.PerDependency, typeof(ISimpleShareViewModel), typeof(SimpleShareViewModel))]
    public class SimpleShareViewModel : TabOrScreenViewModel, ISimpleShareViewModel
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICopyTextToClipboardService _clipboardService;
        private readonly ISimpleShareLinkGenerationService _simpleShareLinkGenerationService;
        private readonly ISingleStatePopupNotificationFactory _singleStatePopupNotificationFactory;

        public SimpleShareViewModel(
            ISimpleShareLinkGenerationService simpleShareLinkGenerationService,
            IShareLinkService shareLinkService,
            ICopyTextToClipboardService clipboardService,
            IHyperlinkViewModelFactory hyperlinkViewModelFactory,
            IBuildConfiguration buildConfiguration,
            ISingleStatePopupNotificationFactory singleStatePopupNotificationFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _clipboardService = clipboardService;
            _buildConfiguration = buildConfiguration;
            _singleStatePopupNotificationFactory = singleStatePopupNotificationFactory;
            _simpleShareLinkGenerationService = simpleShareLinkGenerationService;

            // GetLinkText reads _simpleShareLinkGenerationService and _buildConfiguration, so it
            // must run after those fields are assigned.
            Link = GetLinkText();
            // The lambda reads Link when the command runs. Sharing therefore sends the full text,
            // header included.
            ShareCommand = mobileRelayCommandFactory.Create(() => shareLinkService.Share(Link));
            CopyCommand = mobileRelayCommandFactory.Create(CopyLink);
            TermsHyperlinkViewModel = hyperlinkViewModelFactory.Create(MobileStrings.TermsAndConditions, buildConfiguration.ShareTermsLink);
        }

        public string AnalyticScreenId => nameof(SimpleShareViewModel);

        public string Title => MobileStrings.Share;

        public string Link { get; }

        public IMobileCommand ShareCommand { get; }

        public IMobileCommand CopyCommand { get; }

        public IHyperlinkViewModel TermsHyperlinkViewModel { get; }

        /// <summary>
        /// Produces a header line, made by formatting the localized string with the broker name,
        /// then a newline, then the URL. If the generated link is empty, the result is empty with
        /// no header.
        /// </summary>
        private string GetLinkText()
        {
            var link = _simpleShareLinkGenerationService.Link;
            var header = string.Format(MobileStrings.LinkTo__0__cTrader, _buildConfiguration.BrokerInfo.BrokerName);

            if (link != string.Empty)
            {
                return header + Environment.NewLine + link;
            }

            return string.Empty;
        }

        /// <summary>
        /// The copied text is Link, including the header line, and the success popup is shown after
        /// copying.
        /// </summary>
        private void CopyLink()
        {
            _clipboardService.CopyToClipboard(Link);
            _singleStatePopupNotificationFactory.CreateSuccess(
                MobileStrings.LinkIsCopiedToClipboard,
                MobileStrings.YouCanShareThisLinkWithYourFriendsToInviteThemToTheApp).Show();
        }

        public void Dispose()
        {
            ShareCommand.Dispose();
            CopyCommand.Dispose();
            // The hyperlink is disposed with a null-conditional, while the commands are disposed
            // directly.
            TermsHyperlinkViewModel?.Dispose();
        }
    }
}
