/*
 * Declares the same flag as IBuildConfiguration, which does not inherit this interface.
 */
namespace Common.Domain.Application.Configuration
{
    public interface IFundsManagementBuildConfiguration
    {
        bool IsFundsManagementEnabled { get; }
    }
}
