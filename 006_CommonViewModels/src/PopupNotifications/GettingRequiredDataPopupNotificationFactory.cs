/*
 * Single container instance that creates a new data-fetching popup for each promise passed in,
 * always using the one notification service it received at construction.
 */
using Common.Domain.Promises;
using Common.Domain.PopupNotifications;
using Core.Container.Attributes;

namespace Common.ViewModels.PopupNotifications
{
    [Export(InstanceKind.Single, typeof(IGettingRequiredDataPopupNotificationFactory))]
    public class GettingRequiredDataPopupNotificationFactory : IGettingRequiredDataPopupNotificationFactory
    {
        readonly IPopupNotificationService _popupNotificationService;

        public GettingRequiredDataPopupNotificationFactory(IPopupNotificationService popupNotificationService)
        {
            _popupNotificationService = popupNotificationService;
        }

        /// <summary>
        /// Nothing is cached per promise, so calling twice with the same promise gives two separate
        /// popups.
        /// </summary>
        public IGettingRequiredDataPopupNotification Create(IPromise<PromiseResult> promise)
        {
            return new GettingRequiredDataPopupNotification(_popupNotificationService, promise);
        }
    }
}
