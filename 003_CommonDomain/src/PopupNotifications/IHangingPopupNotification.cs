/*
 * Popup notification that adds an explicit Close method.
 */
namespace Common.Domain.PopupNotifications
{
	public interface IHangingPopupNotification : IPopupNotification
	{
		void Close();
	}
}
