/*
 * Supplies the environment name together with an extended ready status.
 */
using Common.Domain.Application.Ready;

namespace Common.Domain.Account
{
public interface IEnvironmentNameProvider : IReadyStatusProviderExtended
{
    string EnvironmentName { get; }
}
}
