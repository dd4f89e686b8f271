/*
 * Returns the full application name through a parameterless call.
 */
namespace Common.Infrastructure.Server.Services
{
    public interface IFullApplicationNameProvider
    {
        string GetName();
    }
}
