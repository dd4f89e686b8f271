namespace Common.Domain.PopupNotifications
{
	/// <summary>
	/// A notification whose state is given once, at construction.
	/// </summary>
	public abstract class SingleStatePopupNotificationBase : PopupNotificationBase, ISingleStatePopupNotification
	{
		protected SingleStatePopupNotificationBase(IPopupNotificationService popupNotificationService, PopupNotificationState state)
			: base(popupNotificationService)
		{
			State = state;
		}
	}
}
