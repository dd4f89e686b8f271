namespace Common.Domain.PopupNotifications
{
	/// <summary>
	/// Notification whose state (success, error, information) is fixed when it is created.
	/// </summary>
	public interface ISingleStatePopupNotification : IPopupNotification
	{
	}
}
