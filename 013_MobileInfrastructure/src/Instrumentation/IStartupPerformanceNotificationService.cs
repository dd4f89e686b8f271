/*
 * Initializes startup performance notifications asynchronously.
 */
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Instrumentation
{
    public interface IStartupPerformanceNotificationService
    {
        Task InitializeAsync();
    }
}
