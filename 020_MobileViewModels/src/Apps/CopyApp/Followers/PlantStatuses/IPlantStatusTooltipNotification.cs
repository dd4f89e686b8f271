/*
 * Gives this tooltip popup a distinct type; its single-state behavior comes from the base.
 */
using Common.Domain.PopupNotifications;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.PlantStatuses
{
    public interface IPlantStatusTooltipNotification : ISingleStatePopupNotification
    {
    }
}
