namespace Common.Domain.PopupNotifications
{
	/// <summary>
	/// Notification data with a priority flag.
	/// </summary>
	public interface IPopupNotification
	{
		string Description { get; }

		string Caption { get; }

		PopupNotificationState State { get; }

		bool LowestPriority { get; }

		/// <summary>
		/// Called once the notification is displayed.
		/// </summary>
		void OnShown();

		/// <summary>
		/// First add to collection
		/// Secont call show notification service
		/// </summary>
		void Show();

		/// <summary>
		/// First add to collection with low priority
		/// Secont call show notification service
		/// </summary>
		void ShowWithLowestPriority();
	}
}
