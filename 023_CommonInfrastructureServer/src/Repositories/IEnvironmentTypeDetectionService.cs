/*
 * Maps an environment name string to an EnvironmentType value.
 */
using Common.Domain.Account;

namespace Common.Infrastructure.Server.Repositories
{
    public interface IEnvironmentTypeDetectionService
    {
        EnvironmentType Detect(string environmentName);
    }
}
