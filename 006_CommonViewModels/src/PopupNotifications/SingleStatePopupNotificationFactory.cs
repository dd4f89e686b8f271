namespace Common.ViewModels.PopupNotifications
{
    using Common.Domain.PopupNotifications;
    using Core.Container.Attributes;

    /// <summary>
    /// The popup notification factory.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ISingleStatePopupNotificationFactory))]
    public class SingleStatePopupNotificationFactory : ISingleStatePopupNotificationFactory
    {
        /// <summary>
        /// The same service is handed to every notification this factory creates, so all of them
        /// are shown through it.
        /// </summary>
        private readonly IPopupNotificationService _notificationService;

        public SingleStatePopupNotificationFactory(IPopupNotificationService notificationService)
        {
            _notificationService = notificationService;
        }

        /// <summary>
        /// Creates the success popup notification.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="description">The description.</param>
        public ISingleStatePopupNotification CreateSuccess(string caption, string description)
        {
            // Each call returns a new notification in a fixed state; the factory holds no other
            // state, which fits its singleton registration.
            return new SimpleSingleStatePopupNotification(_notificationService, PopupNotificationState.Success, caption, description);
        }

        /// <summary>
        /// Creates the error popup notification.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="description">The description.</param>
        public ISingleStatePopupNotification CreateError(string caption, string description)
        {
            return new SimpleSingleStatePopupNotification(_notificationService, PopupNotificationState.Error, caption, description);
        }

        /// <summary>
        /// Creates the information popup notification.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="description">The description.</param>
        public ISingleStatePopupNotification CreateInformation(string caption, string description)
        {
            return new SimpleSingleStatePopupNotification(_notificationService, PopupNotificationState.Information, caption, description);
        }
    }
}
