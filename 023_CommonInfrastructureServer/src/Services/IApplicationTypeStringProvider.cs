/*
 * Exposes the application type as a single string property.
 */
namespace Common.Infrastructure.Server.Services
{
    public interface IApplicationTypeStringProvider
    {
        string ApplicationType { get; }
    }
}
