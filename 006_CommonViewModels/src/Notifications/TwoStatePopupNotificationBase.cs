/*
 * Base for popups whose state is set at construction and later replaced by ChangeStateAndFadeOut.
 */
using Common.Domain.PopupNotifications;
using Core.Framework.Extension.Extensions;

namespace Common.ViewModels.Notifications
{
    public abstract class TwoStatePopupNotificationBase : PopupNotificationBase, ITwoStatePopupNotification
    {
        protected TwoStatePopupNotificationBase(IPopupNotificationService popupNotificationService, PopupNotificationState initialState) : base(popupNotificationService)
        {
            State = initialState;
        }

        public event System.Action<ITwoStatePopupNotification> StateChanged;

        /// <summary>
        /// Sets the state before raising StateChanged so listeners read the new value. It then
        /// brings the popup into view and closes it, passing false.
        /// </summary>
        protected void ChangeStateAndFadeOut(PopupNotificationState newState)
        {
            State = newState;

            StateChanged.Raise(this);

            InvokeBringIntoView();

            InvokeClosed(false);
        }
    }
}
