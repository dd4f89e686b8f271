using Common.Domain.PopupNotifications;

namespace Common.ViewModels.Notifications
{
    public static class PopupNotificationStateExtensions
    {
        /// <summary>
        /// Every state but InProgress is an outcome that no longer changes.
        /// </summary>
        public static bool IsFinalState(this PopupNotificationState state)
        {
            return state != PopupNotificationState.InProgress;
        }
    }
}
