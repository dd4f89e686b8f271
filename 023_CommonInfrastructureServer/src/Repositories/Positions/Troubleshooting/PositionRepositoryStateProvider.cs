/*
 * Gives troubleshooting code the position repository's state. Each GetState call reads IsReady at
 * that moment and returns a new PositionRepositoryState, so an earlier result does not follow
 * later changes.
 */
using Common.Domain.Application;
using Common.Domain.Trading.Positions;

namespace Common.Infrastructure.Server.Repositories.Positions.Troubleshooting;

public class PositionRepositoryStateProvider : ITroubleshootingServiceStateProvider
{
    private readonly IPositionRepository _positionRepository;

    public PositionRepositoryStateProvider(IPositionRepository positionRepository)
    {
        _positionRepository = positionRepository;
    }

    public IServiceState GetState()
    {
        return new PositionRepositoryState(_positionRepository.IsReady);
    }
}
