/*
 * Receives translated pushes and shows them as platform notifications. A push is skipped when the
 * app is in the foreground, the server connection is ready, and the signed-in user is the account
 * the push targets. Relative links become absolute deep links tied to the push's account login.
 * Sound and vibration come from the device notification settings, which are created lazily on
 * first use.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Application;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Infrastructure.Application.States;
using Mobile.Infrastructure.DeepLinks;
using Mobile.Infrastructure.Notifications;
using Mobile.ViewModels.Settings.Alerts;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications
{
    [Export(InstanceKind.Single, typeof(IPushNotificationService), typeof(IPushListener))]
    public class PushNotificationService : IPushNotificationService, IPushListener
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PushNotificationService));
        private readonly IDeeplinkCreator _deeplinkCreator;
        private readonly IForegroundApplicationState _foregroundApplicationState;
        /// <summary>
        /// Wrapped in Lazy, so the settings object is built when the first notification is
        /// assembled, not when this single instance is constructed.
        /// </summary>
        private readonly Lazy<DeviceCloudNotificationsSettingsMemento> _notificationsSettingsMemento;
        private readonly IPlatformNotificationService _platformNotificationService;
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;

        public PushNotificationService(IPlatformNotificationService platformNotificationService,
            IForegroundApplicationState foregroundApplicationState,
            IServerConnectionStatusProvider serverConnectionStatusProvider, IDeeplinkCreator deeplinkCreator,
            Lazy<DeviceCloudNotificationsSettingsMemento> notificationsSettingsMemento)
        {
            _platformNotificationService = platformNotificationService;
            _foregroundApplicationState = foregroundApplicationState;
            _serverConnectionStatusProvider = serverConnectionStatusProvider;
            _deeplinkCreator = deeplinkCreator;
            _notificationsSettingsMemento = notificationsSettingsMemento;
        }

        public void OnPushReceived(IPush push)
        {
            ITraderCredentials traderCredentials = _serverConnectionStatusProvider.CurrentUser;

            // A push is suppressed only when all four checks hold. For example, with the app open
            // and signed in as 1001, a push for login 1002 is still shown, and so is any push
            // while the connection is not ready.
            if (_foregroundApplicationState.IsActive && _serverConnectionStatusProvider.IsReady &&
                traderCredentials != null && traderCredentials.Login == push.AccountLogin)
            {
                _logger.Info("OnNotificationReceived: ignored");
                return;
            }

            // The first link is always resolved, even when the push's first link is empty, as for
            // a Mixpanel push without a deep link.
            string link = _deeplinkCreator.CreateAbsolute(push.AccountLogin, push.FirstRelativeLink);

            string link2 = null;
            string certainLink2Title = null;
            // Only a null second link drops the second action. An empty one, as from the deposit
            // push, is still resolved and keeps its title.
            if (push.SecondRelativeLink != null)
            {
                link2 = _deeplinkCreator.CreateAbsolute(push.AccountLogin, push.SecondRelativeLink);
                certainLink2Title = push.SecondActionTitle;
            }

            var notification = new PlatformNotification(
                push.GroupName,
                push.Title, push.Body,
                link, push.FirstActionTitle,
                link2, certainLink2Title,
                _notificationsSettingsMemento.Value.IsSoundEnabled,
                _notificationsSettingsMemento.Value.IsVibrationEnabled);

            _platformNotificationService.Show(notification);
        }
    }
}
