/*
 * A popup notification in the Information state that explains a broker plant status, with its
 * caption and description computed once in the constructor through the PlantStatusExtensions
 * mappings.
 */
using Common.Domain.PopupNotifications;
using Core.Container.Attributes;
using Mobile.Domain.Copy.PlantStatuses;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.PlantStatuses
{
    /// <summary>
    /// Exported per dependency, so each status gets its own notification instance.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IPlantStatusTooltipNotification))]
    public class PlantStatusTooltipNotification : SingleStatePopupNotificationBase, IPlantStatusTooltipNotification
    {
        public PlantStatusTooltipNotification(PlantStatus plantStatus, IPopupNotificationService popupNotificationService) : 
            base(popupNotificationService, PopupNotificationState.Information)
        {
            Description = plantStatus.ToPlantStatusDescription();
            Caption = plantStatus.ToPlantStatusNotificationTitle();
        }
        
        public override string Caption { get; }
        
        public override string Description { get; }
    }
}
