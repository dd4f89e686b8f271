/*
 * Data for one platform notification: title, body, group, two action links with their titles, and
 * flags for sound and vibration.
 */
namespace Mobile.Infrastructure.Notifications
{
    public interface IPlatformNotification
    {
        string Title { get; }
        string Body { get; }
        string NotificationGroup { get; }
        string FirstActionLink { get; }
        string FirstActionTitle { get; }
        string SecondActionLink { get; }
        string SecondActionTitle { get; }
        bool IsSoundRequired { get; }
        bool IsVibrationRequired { get; }
    }
}
