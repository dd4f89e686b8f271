/*
 * Contract with a single method that returns the entry assembly's location as a string.
 */
namespace Common.Infrastructure.Deployment
{
    public interface IEntryAssemblyLocationProvider
    {
        string Get();
    }
}
