/*
 * Supplies an integer id for an Android notification.
 */
namespace Mobile.Droid.Infrastructure.Services
{
    public interface INotificationIdGenerator
    {
        int GenerateNotificationId();
    }
}
