/*
 * Base for strategy-provider tabs that can copy or share a link supplied by the subclass. The
 * constructor wraps the copy and share actions in commands. Copying puts the link on the clipboard
 * and then shows a success popup that contains the link, while sharing hands the link to the share
 * service. The toolbar item list starts empty.
 */
using Mobile.ViewModels.Analytic;
using Common.Domain.PopupNotifications;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.TabToolbarItems;
using System.Collections.Generic;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders
{
    public abstract class StrategyProviderTabViewModelBase: TabOrScreenViewModel, IFullScreenViewModel
    {
        private readonly ICopyTextToClipboardService _clipboardService;
        private readonly IShareLinkService _shareLinkService;
        private readonly ISingleStatePopupNotificationFactory _singleStatePopupNotificationFactory;

        /// <summary>
        /// Read each time a command runs, so the current link is used.
        /// </summary>
        public abstract string Link { get; }

        public abstract string Title { get; }
        public abstract string AnalyticScreenId { get; }

        protected StrategyProviderTabViewModelBase(
            ISingleStatePopupNotificationFactory singleStatePopupNotificationFactory,
            ICopyTextToClipboardService clipboardService,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IShareLinkService shareLinkService)
        {
            _singleStatePopupNotificationFactory = singleStatePopupNotificationFactory;
            _clipboardService = clipboardService;
            _shareLinkService = shareLinkService;

            CopyCommand = mobileRelayCommandFactory.Create(CopyLink);
            ShareCommand = mobileRelayCommandFactory.Create(ShareLink);
        }

        public IMobileCommand CopyCommand { get; }
        public IMobileCommand ShareCommand { get; }

        /// <summary>
        /// Copies first and then shows the success popup, so the popup appears only after the copy
        /// call returns.
        /// </summary>
        private void CopyLink()
        {
            _clipboardService.CopyToClipboard(Link);

            _singleStatePopupNotificationFactory.CreateSuccess(
                                                    MobileStrings.LinkIsCopiedToClipboard,
                                                    Link)
                                                .Show();
        }

        private void ShareLink()
        {
            _shareLinkService.Share(Link);
        }

        /// <summary>
        /// Subclasses that override this should call it so both commands are disposed.
        /// </summary>
        public virtual void Dispose()
        {
            ShareCommand.Dispose();
            CopyCommand.Dispose();
        }

        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = new List<IToolbarItemViewModel>();
    }
}
