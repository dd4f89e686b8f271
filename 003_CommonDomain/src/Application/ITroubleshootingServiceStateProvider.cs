/*
 * Returns an IServiceState that troubleshooting can use.
 */
namespace Common.Domain.Application
{
    public interface ITroubleshootingServiceStateProvider
    {
        IServiceState GetState();
    }
}
