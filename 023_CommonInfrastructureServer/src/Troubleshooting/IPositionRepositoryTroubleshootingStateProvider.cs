using Common.Domain.Application;

namespace Common.Infrastructure.Server.Troubleshooting
{
    /// <summary>
    /// Tells the troubleshooting screen the state of the position repository.
    /// </summary>
    public interface IPositionRepositoryTroubleshootingStateProvider : ITroubleshootingServiceStateProvider, IDisposable
    {
    }
}
