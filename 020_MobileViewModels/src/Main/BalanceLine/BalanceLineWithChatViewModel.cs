/*
 * Adds a chat shortcut to the balance line view model: an unread-message count for the broker chat
 * and a command that opens the chat app. The chat icon's visibility comes from the build
 * configuration. All balance pages and visibility inputs pass straight to the base class. Dispose
 * releases the command, the unread-count source and the cancellation token before the base class
 * runs its own cleanup.
 */
using System;
using Common.Domain.Application.Configuration;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Chat;
using Mobile.Domain.Services.App;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Main.BalanceLine
{
    [Export(InstanceKind.PerDependency, typeof(IBalanceLineWithChatViewModel))]
    public class BalanceLineWithChatViewModel : BalanceLineViewModel, IBalanceLineWithChatViewModel
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IMultiAppNavigationService _multiAppNavigationService;
        private readonly IPrivateCancellationToken _privateCancellationToken;

        /// <summary>
        /// The build configuration is passed to the base class and also kept here for the chat
        /// icon. The cancellation token is created once per instance, and Dispose cancels it.
        /// </summary>
        public BalanceLineWithChatViewModel(IBalanceLineVisibilityService balanceLineVisibilityService, IBalanceLineVisibleOnCurrentScreenService balanceLineVisibleOnCurrentScreenService, IBalanceLineShowStatusPanelSettingReporterService balanceLineShowStatusPanelSettingReporterService, IKeyboardBasedHideBalanceLineValueSource keyboardBasedHideBalanceLineValueSource, IBuildConfiguration buildConfiguration, IBalanceLineStateManager stateManager, Core.Container.IFactory<IBalancePageViewModel> balancePageViewModelFactory, Core.Container.IFactory<IBalanceInUsdPageViewModel> balanceInUsdPageViewModelFactory, Core.Container.IFactory<IFreeMarginPageViewModel> freeMarginPageViewModelFactory, Core.Container.IFactory<ITradingSessionsPageViewModel> tradingSessionsPageViewModelFactory, Core.Container.IFactory<Apps.TradeApp.Bonuses.IBonusesPageViewModel> bonusesPageViewModelFactory, Core.Container.IFactory<IChatUnreadMessageCountValueSource> chatUnreadMessageCountValueSource, IMobileRelayCommandFactory mobileRelayCommandFactory, IMultiAppNavigationService multiAppNavigationService, IPrivateCancellationTokenFactory privateCancellationTokenFactory)
            : base(balanceLineVisibilityService, balanceLineVisibleOnCurrentScreenService, balanceLineShowStatusPanelSettingReporterService, keyboardBasedHideBalanceLineValueSource, buildConfiguration, stateManager, balancePageViewModelFactory, balanceInUsdPageViewModelFactory, freeMarginPageViewModelFactory, tradingSessionsPageViewModelFactory, bonusesPageViewModelFactory)
        {
            _buildConfiguration = buildConfiguration;
            _multiAppNavigationService = multiAppNavigationService;
            _privateCancellationToken = privateCancellationTokenFactory.Create();
            // Each instance gets its own unread-count source from the factory, wrapped for
            // thread-safe reading, and this class disposes it.
            ChatWithBrokerUnreadMessageCountViewModel = chatUnreadMessageCountValueSource.Create().ToThreadSafeViewModel();
            OpenLiveChatCommand = mobileRelayCommandFactory.Create(ShowChat);
        }

        public IThreadSafeValueSourceViewModel<int> ChatWithBrokerUnreadMessageCountViewModel { get; }
        /// <summary>
        /// This value is read from the build configuration on each access. This class raises no
        /// change notification for it.
        /// </summary>
        public bool IsChatIconButtonVisible => _buildConfiguration.IsChatWithBrokerEnabled;
        public IMobileCommand OpenLiveChatCommand { get; }
        
        private void ShowChat()
        {
            // No navigation argument is passed. The public side of the private token is handed to
            // the navigation, so cancelling the token in Dispose reaches this call through that
            // token.
            _multiAppNavigationService.NavigateTo(AppKind.Chat, null, _privateCancellationToken.PublicToken);
        }

        public override void Dispose()
        {
            OpenLiveChatCommand.Dispose();
            ((IDisposable)ChatWithBrokerUnreadMessageCountViewModel).Dispose();
            _privateCancellationToken.Cancel();
            base.Dispose();
        }
    }
}
