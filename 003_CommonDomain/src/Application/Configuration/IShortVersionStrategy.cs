/*
 * Derives a shortened version string from a full version string.
 */
namespace Common.Domain.Application.Configuration
{
    public interface IShortVersionStrategy
    {
        string GetShortVersion(string version);
    }
}
