/*
 * Creates single-state notifications in success, error or information form, each from a caption
 * and a description.
 */
namespace Common.Domain.PopupNotifications
{
	public interface ISingleStatePopupNotificationFactory
	{
		ISingleStatePopupNotification CreateSuccess(string caption, string description);

		ISingleStatePopupNotification CreateError(string caption, string description);

		ISingleStatePopupNotification CreateInformation(string caption, string description);
	}
}
