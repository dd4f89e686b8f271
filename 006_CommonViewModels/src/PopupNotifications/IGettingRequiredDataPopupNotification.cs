using Common.ViewModels.Notifications;

namespace Common.ViewModels.PopupNotifications
{
    /// <summary>
    /// Popup shown while required data is fetched; it ends in success or error with the promise.
    /// </summary>
    public interface IGettingRequiredDataPopupNotification : ITwoStatePopupNotification
    {
    }
}
