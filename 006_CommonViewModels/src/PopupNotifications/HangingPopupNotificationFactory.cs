/*
 * Single container instance that creates hanging popups from a caption and a description. The
 * three methods differ only in the state passed to the constructor: Success, Error or Information.
 */
using Common.Domain.PopupNotifications;
using Core.Container.Attributes;

namespace Common.ViewModels.PopupNotifications
{
    [Export(InstanceKind.Single, typeof(IHangingPopupNotificationFactory))]
    public class HangingPopupNotificationFactory : IHangingPopupNotificationFactory
    {
        /// <summary>
        /// Shared by every notification this factory creates; each Create call returns a new
        /// notification using it.
        /// </summary>
        readonly IPopupNotificationService _notificationService;

        public HangingPopupNotificationFactory(IPopupNotificationService notificationService)
        {
            _notificationService = notificationService;
        }

        public IHangingPopupNotification CreateSuccess(string caption, string description)
        {
            return new HangingPopupNotification(_notificationService, PopupNotificationState.Success, caption, description);
        }

        public IHangingPopupNotification CreateError(string caption, string description)
        {
            return new HangingPopupNotification(_notificationService, PopupNotificationState.Error, caption, description);
        }

        public IHangingPopupNotification CreateInformation(string caption, string description)
        {
            return new HangingPopupNotification(_notificationService, PopupNotificationState.Information, caption, description);
        }
    }
}
