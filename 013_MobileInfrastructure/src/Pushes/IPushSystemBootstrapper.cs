/*
 * Starts the push notification system through one Start call.
 */
namespace Mobile.Infrastructure.Pushes
{
    public interface IPushSystemBootstrapper
    {
        void Start();
    }
}
