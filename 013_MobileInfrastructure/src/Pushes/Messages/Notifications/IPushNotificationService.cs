namespace Mobile.Infrastructure.Pushes.Messages.Notifications
{
	/// <summary>
	/// Shows received pushes as platform notifications.
	/// </summary>
	public interface IPushNotificationService
	{
	}
}
