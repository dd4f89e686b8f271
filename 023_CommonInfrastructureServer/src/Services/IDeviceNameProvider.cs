/*
 * Returns a device name string through a parameterless call.
 */
namespace Common.Infrastructure.Server.Services
{
    public interface IDeviceNameProvider
    {
        string GetName();
    }
}
