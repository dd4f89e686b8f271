/*
 * An immutable snapshot of the position repository's readiness, reported as a service state under
 * the fixed name PositionRepository.
 */
using Common.Domain.Application;

namespace Common.Infrastructure.Server.Repositories.Positions.Troubleshooting;

public class PositionRepositoryState : IServiceState
{
    public string Name { get; } = "PositionRepository";
    public PositionRepositoryState(bool isReady)
    {
        IsReady = isReady;
    }

    public bool IsReady { get; }
}
