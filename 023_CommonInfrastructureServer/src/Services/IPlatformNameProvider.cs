/*
 * Exposes two name strings, Name and CommonName.
 */
namespace Common.Infrastructure.Server.Services
{
    public interface IPlatformNameProvider
    {
        string Name { get; }

        string CommonName { get; }
    }
}
