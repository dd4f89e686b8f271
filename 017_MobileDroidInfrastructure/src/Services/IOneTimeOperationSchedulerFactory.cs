/*
 * Creates a one-time operation scheduler whose logs carry the given label.
 */
namespace Mobile.Droid.Infrastructure.Services
{
    public interface IOneTimeOperationSchedulerFactory
    {
        IOneTimeOperationScheduler Create(string labelForLogs);
    }
}
